/*
 * Ground sensor: isGrounded is true while any collider stays in this trigger and false when one
 * leaves.
 */
using UnityEngine;

[System.Serializable]
public class PlayerGroundCollisionCheck : MonoBehaviour
{	
	public bool isGrounded = false;

	public virtual void OnTriggerStay (){
			isGrounded = true;
	}
	
	public virtual void OnTriggerExit (){
			isGrounded = false;
	}
}
