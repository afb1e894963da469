/*
 * Declares an empty trigger handler, so entering this trigger does nothing.
 */
using UnityEngine;

public class CrushPlatC : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
	}
}
