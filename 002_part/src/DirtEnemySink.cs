/*
 * Traps the player in sinking dirt. Entering the trigger blocks jumping and movement, plays
 * particles and marks the player scared, while the parent sinks toward a detached Sink spot at
 * sinkSpeed per second. Reaching that spot sets health to zero. The jumpTimes-th Jump press
 * restores control; leaving resets the counter and flags, and player death stops the sinking.
 */
using UnityEngine;

public class DirtEnemySink : MonoBehaviour {
private bool playerOn;

public float sinkSpeed;
public int jumpTimes = 3;
private int jumpTimesOrig;

private Transform DestinationSpot;
private Transform OriginSpot;

private GameObject player;
private Player playerScript;
	// Use this for initialization
	void  Start (){
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		DestinationSpot = transform.FindChild("Sink");
		DestinationSpot.parent = null;
		OriginSpot = transform.parent.root.FindChild("Origin");
		jumpTimesOrig = jumpTimes;
	}
	
	void OnTriggerEnter( Collider hit ){
		if(hit.name == "Player"){
			playerOn = true;
			playerScript.CanJump = false;
			playerScript.CantMove = true;
			particleSystem.Play();
			playerScript.Damage(0,false);
			playerScript.candleScared = true;
		}
	}
	
	void OnTriggerExit( Collider hit ){
		if(hit.name == "Player"){
			playerOn = false;
			playerScript.CanJump = true;
			playerScript.CantMove = false;
			jumpTimes = jumpTimesOrig;
			playerScript.candleScared = false;
		}
	}
	
	void Update(){
		

		if(playerScript.bIsDead)
			playerOn = false;

		if(playerOn){
			// MoveTowards lands exactly on its target, so this exact match holds once the sink is
			// complete.
			if(transform.parent.position == DestinationSpot.position)
				playerScript.healthCur = 0;

			escape();
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, DestinationSpot.position, sinkSpeed * Time.deltaTime);
		}
	}
	
	void escape(){
		if(Input.GetButtonDown("Jump") )
			jumpTimes--;

		// The flags are restored on presses at zero and on none after, since further presses take
		// the count below zero.
		if(jumpTimes == 0){
			playerScript.CanJump = true;
			playerScript.CantMove = false;
		}
	}


}
