/*
 * Slides a barrel's parent toward a Destination child of its root while the player stands in this
 * trigger, and back toward an Origin child otherwise, at sinkSpeed units per second. When the
 * player dies, a coroutine clears playerOn and turns off the parent's collider for two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BarrelSink : MonoBehaviour {
	
	public float sinkSpeed;
	public Transform SplashParticleSystem;				// Particle system for splash
	
	private bool playerOn;
	private bool deadStop;
	private Transform DestinationSpot;
	private Transform OriginSpot;
	private GameObject player;
	private Player playerScript;
	
	
	
	public void Start()  {
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		DestinationSpot = transform.parent.root.FindChild("Destination");
		OriginSpot = transform.parent.root.FindChild("Origin");
	}
	
	public void OnTriggerEnter(Collider hit) {
		if (hit.name == "Player") {
			playerOn = true;
			
			// Splash effect
			if (SplashParticleSystem != null) {
				// The splash is spawned at this trigger's position, rotated 90 degrees about x.
				Instantiate(SplashParticleSystem, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(90,0,0));
			}
		}
	}
	
	public void OnTriggerExit(Collider hit) {
		if (hit.name == "Player") {
			playerOn = false;
		}
	}
	
	public void Update () {
		
		//If player is dead stop moving
		if (playerScript.bIsDead && deadStop == false)  {
			// deadStop stays true for the coroutine's two seconds, so only one of these runs at a
			// time even though Update checks every frame.
			StartCoroutine(playerDead());
		}
		
		if (playerOn) {
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, DestinationSpot.position, sinkSpeed * Time.deltaTime);
		}
		else {
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, OriginSpot.position, sinkSpeed * Time.deltaTime);
		}
	}
	
	public IEnumerator playerDead()  {
		//Stop
		deadStop = true;
		playerOn = false;
		
		//Stop movement
	    transform.parent.collider.enabled = false;
	    
	    yield return new WaitForSeconds(2);
	    
	    transform.parent.collider.enabled = true;
	    deadStop = false;
	}
}
