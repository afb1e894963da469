// Stand-in for the minimap asset's icon marker, an outside script that can't be had here. It sits on the
// "Map Icon" children, which the game looks up by name; nothing is drawn.
using UnityEngine;

public class NJGMapItem : MonoBehaviour
{
}
