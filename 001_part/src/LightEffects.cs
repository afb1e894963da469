using UnityEngine;
using System.Collections;

// The light effects on a child of the player. Player, its old copies and WorldMap fetch it in Start.
public class LightEffects : MonoBehaviour {
}
