// Stand-in for the camera's twirl image effect, an outside script that can't be had here. Nothing is
// drawn; StainGlassStartSpin turns it on and steps its angle during the portal warp.
using UnityEngine;

public class TwirlEffect : MonoBehaviour
{
	public float angle;
}
