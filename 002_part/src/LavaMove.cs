/*
 * Drives a lava platform. Once the player enters this trigger and the activate flag on the
 * activateObject component is set, the lava fall grows, then the parent slides toward a
 * Destination marker and the door slides to doorDestination. Update polls the flags each frame and
 * starts coroutines, which report back through lavaPouring, lavaFlowed, resetting and audioPlayed.
 * Reaching the destination with reset on, or the player dying, sends the platform, lava fall and
 * door back to their starting states in parallel coroutines.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class LavaMove : MonoBehaviour {
	
	public float Speed;
	public GameObject door;
	public Transform doorDestination;
	public GameObject object1;
	public bool reset=true;
	public GameObject lavaFall1;
	private float lavaFall1ScaleOrig;
	private GameObject player;
	private Player playerScript;
	private bool startMoving;
	private bool lavaFlowed;
	private bool lavaPouring;
	private bool resetting;
	private Transform DestinationSpot;
	private Vector3 OriginSpot;
	private Vector3 doorOrigin;
	private bool playerIsDead;
	private bool audioPlayed;
	private activateObject activateScript;
	
	// Use this for initialization
	public virtual void Start () {
		
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		// The parent must have a child named Destination. OriginSpot is the parent's start
		// position, which resetPosition returns to.
		DestinationSpot = transform.parent.FindChild("Destination");
		OriginSpot = transform.parent.position;
		
		activateScript = (activateObject) transform.GetComponent(typeof(activateObject));
		
		if(door != null)
			doorOrigin = door.transform.position;

		
		// Both markers are detached so they stay fixed in the world while their former parents
		// move.
		DestinationSpot.parent = null;
		doorDestination.parent = null;
		
		if(object1 != null)
			object1.SendMessage("activateNo", true);
		
		if(lavaFall1 != null)
		{
			lavaFall1ScaleOrig = lavaFall1.transform.localScale.y;
			Vector3 fallScale = lavaFall1.transform.localScale;
			fallScale.y = 0;
			lavaFall1.transform.localScale = fallScale;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Both the player's entry and the external activate flag are needed, and no reset may be
		// running. Clearing activate through activateNo pauses movement without a reset.
		if(startMoving == true && activateScript.activate == true && resetting == false)
		{
			// turnOnLavaFall sets lavaFlowed only when it ends, so the platform waits for the fall
			// to reach full height before it moves.
			if(lavaFlowed == true) 
				transform.parent.position = Vector3.MoveTowards(transform.parent.position, DestinationSpot.position, Speed * Time.deltaTime);
			
			// The coroutine sets lavaPouring as soon as it starts, so only one grow coroutine runs
			// at a time.
			if(lavaPouring == false)
				StartCoroutine(turnOnLavaFall());
			
			if(door != null)
				door.transform.position = Vector3.MoveTowards(door.transform.position, doorDestination.position, 10 * Time.deltaTime);
			
			
			
			// audioPlayed limits the door sound, the particles and activateYes to once per cycle;
			// resetDoorPosition clears it when the door is back at its origin.
			if(!audioPlayed && door != null && !door.audio.isPlaying)
			{
				door.audio.Play();
				doorDestination.particleSystem.Play();
				
				if(object1 != null)
					object1.SendMessage("activateYes", true);
				
				audioPlayed = true;
			}
		}
		else
		{
			if(object1 != null)
				object1.SendMessage("activateNo", true);		
		}
		
	    if(playerScript.bIsDead == true)
			playerIsDead = true;
		
		// resetting makes the reset coroutines start only once; resetPosition clears it when the
		// platform is back at OriginSpot.
		if(resetting == false && (playerIsDead == true || (transform.parent.position == DestinationSpot.position && reset == true)))
		{
			resetting = true;
			StartCoroutine(resetPosition());
			StartCoroutine(turnOffLavaFall());
			startMoving = false;
			if(door != null)
				StartCoroutine(resetDoorPosition());
		}
		
		// The death latch holds until the platform is back at its start.
		if(transform.parent.position == OriginSpot)
			playerIsDead = false;
	}
	
	public virtual void OnTriggerEnter (Collider hit) {
		
		if(hit.transform.tag == "Player")
			startMoving = true;
	}
	
	public virtual IEnumerator resetPosition(){
	
		// After one second the platform returns at half of Speed, so with Speed 2 it moves 1 unit
		// per second.
		yield return new WaitForSeconds(1);
	
		while(transform.parent.position != OriginSpot)
		{
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, OriginSpot, (Speed * 0.5f) * Time.deltaTime);
			yield return null;
		}
		startMoving = false;
		resetting = false;
	}
	
	public virtual IEnumerator turnOnLavaFall(){
		
		lavaPouring = true;
		if(lavaFall1 != null && lavaFall1.audio && lavaFall1.audio.isPlaying == false)
			lavaFall1.audio.Play();
			
		// Grows 0.1 units per second; an original height of 2 takes about 20 seconds. It stops on
		// the first frame above the original, so it can overshoot slightly, or when a reset begins.
		while(startMoving == true && lavaFall1 != null && lavaFall1.transform.localScale.y <= lavaFall1ScaleOrig){
			Vector3 fallScale = lavaFall1.transform.localScale;
			fallScale.y += 0.1f *Time.deltaTime;
			lavaFall1.transform.localScale = fallScale;
			yield return null;
		}
		lavaFlowed = true;
		lavaPouring = false;
	}
	
	public virtual IEnumerator turnOffLavaFall(){
		while(lavaFall1 != null && lavaFall1.transform.localScale.y > 0){
			Vector3 fallScale = lavaFall1.transform.localScale;
			fallScale.y -= 0.1f *Time.deltaTime;
			lavaFall1.transform.localScale = fallScale;
			yield return null;
		}
		
		if(lavaFall1 != null && lavaFall1.audio)
			lavaFall1.audio.Stop();
		
		lavaFlowed = false;
	}
	
	public virtual IEnumerator resetDoorPosition(){
		
		yield return new WaitForSeconds(1);
		if(object1 != null)
			object1.SendMessage("activateNo", true);
		
		while(door.transform.position != doorOrigin)
		{
			// The door returns at 1 unit per second, against 10 units per second on the way out.
			door.transform.position = Vector3.MoveTowards(door.transform.position, doorOrigin, Time.deltaTime);
			yield return null;
		}
		
		if(door != null && door.transform.position == doorOrigin)
			audioPlayed = false;
	}
		
	/// <summary>
	/// These message receivers set the activate flag that Update checks before anything moves.
	/// </summary>
	public virtual void activateYes(){
		activateScript.activate = true;
	}
	
	public virtual void activateNo(){
		activateScript.activate = false;
	}
}
