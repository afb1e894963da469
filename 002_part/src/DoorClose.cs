/*
 * Closes a door once the player enters the trigger. The Door child moves at 10 units per second
 * toward a detached Destination; its sound plays once per close, and a particle burst plays on
 * arrival. On player death, a coroutine waits a second, stops the closing, and slides the door
 * back to its start at one unit per second, rearming the sound and particles.
 */
using UnityEngine;
using System.Collections;

public class DoorClose : MonoBehaviour {
	private GameObject player;
	private Player playerScript;

	private bool startMoving;
	private Vector3 doorOrigin;
	private bool playerIsDead;
	private bool audioPlayed;
	private bool particlePlayed;

	private Transform door;
	private Transform doorDestination;
	private Transform particle;

		
	// Use this for initialization
	void Start () {
		door = transform.FindChild("Door");
		doorDestination = transform.FindChild("Destination");
		particle = transform.FindChild("Door Particle");
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		
		doorOrigin = door.transform.position;
		
		doorDestination.parent = null;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(startMoving){
			door.transform.position = Vector3.MoveTowards(door.transform.position, doorDestination.position, 10 * Time.deltaTime);

			// audioPlayed limits the sound to one play per close and is cleared only after the
			// door is back at its origin.
			if(audioPlayed == false && audio.isPlaying == false){
				audio.Play();
				audioPlayed = true;
			}
		}
		
		// While the player is dead, this starts one reset coroutine. It waits a second, then
		// moves the door back.
		if(playerScript.bIsDead && playerIsDead == false){
			playerIsDead = true;
			StartCoroutine(resetDoorPosition());
		}
			
		if(door.transform.position == doorDestination.position && particlePlayed == false){
			particle.particleSystem.Play();
			particlePlayed = true;
		}
			
	}
	
	void OnTriggerEnter( Collider hit ){
		if(hit.transform.tag == "Player")
			startMoving = true;
	}
	
	IEnumerator resetDoorPosition(){
		yield return new WaitForSeconds(1);
		startMoving = false;
		particlePlayed = false;
		
		// Exact match ends the loop, since MoveTowards reaches the origin exactly.
		while(door.transform.position != doorOrigin){
			door.transform.position = Vector3.MoveTowards(door.transform.position, doorOrigin, Time.deltaTime);
			yield return null;
		}
		
		if(door.transform.position == doorOrigin)
			audioPlayed = false;
		playerIsDead = false;
	}
}
