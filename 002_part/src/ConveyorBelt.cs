/*
 * Pushes along x at beltSpeed whatever stays in its trigger. The player is pushed through their
 * trapVelocity, and the TNT objects, matched by name with or without the clone suffix, through
 * their rigidbody's x velocity. The component enables and disables itself as it becomes visible or
 * invisible.
 */
using UnityEngine;

public class ConveyorBelt : MonoBehaviour
{
GameObject player; 
 Player playerScript;

	public float beltSpeed;
	public virtual void Start (){
	player = GameObject.Find("Player");
	
	playerScript = (Player)player.GetComponent("Player");
	
	}
	
	public virtual void OnBecameVisible (){
	this.enabled = true;
	
	}
	
	public virtual void OnBecameInvisible (){
	this.enabled = false;
	}
	
	public virtual void OnTriggerStay ( Collider  other  ){
	if (other.transform.name=="Player")
			playerScript.trapVelocity.x = beltSpeed;
	
		if(other.transform.name=="TNT - Conveyor Belt(Clone)" || other.transform.name=="TNT - Conveyor Belt"){
			Vector3 velocity = other.transform.rigidbody.velocity;
			velocity.x = beltSpeed;
			other.transform.rigidbody.velocity = velocity;
		}
	}
}
