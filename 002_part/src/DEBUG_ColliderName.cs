/*
 * Logs the name of each collider entering this trigger, for debugging.
 */
using UnityEngine;

public class DEBUG_ColliderName : MonoBehaviour {

	void  OnTriggerEnter ( Collider other  ){
		Debug.Log( other.collider.gameObject.name );
	}
}
