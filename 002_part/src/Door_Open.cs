/*
 * When the player enters the trigger, nudges this object up to 0.5 units toward a detached
 * destination. When any collider leaves, it nudges it 0.5 units back toward the origin. Both
 * events are logged.
 */
using UnityEngine;

public class Door_Open : MonoBehaviour {
	public Transform DestinationSpot;
	public Transform OriginSpot;
	public Transform Trigger;
	// Use this for initialization
	void Start () {
		OriginSpot.parent = null;
		DestinationSpot.parent = null;
		Trigger.parent = null;
		
	}
	
	void OnTriggerEnter ( Collider other ){
		if(other.gameObject.name == "Player"){
			Debug.Log("hit!");
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, .5f);
		}
	} 
	
	void OnTriggerExit (){
		Debug.Log("exit!");
		transform.position = Vector3.MoveTowards(transform.position, OriginSpot.position, .5f);
	}
}
