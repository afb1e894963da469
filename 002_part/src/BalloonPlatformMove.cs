/*
 * Moves a platform between three points. With no player on it, it returns to its start. With the
 * player on and Burn held, it climbs toward Max Height. With the player on and Burn not held, it
 * heads to Destination.
 */
using UnityEngine;

[System.Serializable]
public class BalloonPlatformMove : MonoBehaviour {
	
	public float Speed;
	private bool playerOn;
	private Transform DestinationSpot;
	private Transform Platform;
	private Vector3 OriginSpot;
	private Transform maxHeight;
	
	private GameObject player;
	private Player playerScript;
		
	public virtual void Start () {
		player = GameObject.Find ("Player");  
		playerScript = (Player)player.GetComponent("Player");
		
		Platform = transform.FindChild("Platform Collision");
		
		DestinationSpot = transform.FindChild("Destination");
		maxHeight = transform.FindChild("Max Height");
		
		OriginSpot = transform.position;
		// The marker children are unparented so their world positions stay fixed while the
		// platform moves. Their renderers are hidden.
		DestinationSpot.transform.parent = null;
		maxHeight.transform.parent = null;
		
		maxHeight.transform.renderer.enabled = false;
		DestinationSpot.transform.renderer.enabled = false;
	}
	
	public virtual void OnTriggerEnter (Collider hit){
		if(hit.name == "Player")
				playerOn = true;
	}
	
	public virtual void OnTriggerExit (Collider hit){
		if(hit.name == "Player")
				playerOn = false;
	}
	
	public virtual void Update () {
		
		if (playerOn == false){
			transform.position = Vector3.MoveTowards(transform.position, OriginSpot, Speed *Time.deltaTime);		
		}
		
		
		else if (playerOn == true && Input.GetButton("Burn")){
			// The climb runs one unit per second faster than Speed.
			transform.position = Vector3.MoveTowards(transform.position, maxHeight.position, (Speed + 1) *Time.deltaTime);
		}
		
		else if (playerOn == true){
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed *Time.deltaTime);
		}
	}
}
