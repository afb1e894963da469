/*
 * Lets the player ride a moving platform. When the object named "Player" enters the trigger, it is
 * parented to this object so it moves with it, the Player script's playerIsOnPlatform is set, and
 * the parent's audio starts. On exit the parenting is removed and the audio stops.
 */
using UnityEngine;

[System.Serializable]
public class Stick : MonoBehaviour {
	private bool playerEnterTrigger = false;
	private GameObject player;
	private Vector3 playerVelocity;
	private MovePlatNEW platformVelocity;
	private Player playerScript;
	
	public virtual void Start(){
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}
	
	public virtual void OnTriggerEnter(  Collider other  ) {
		if ((other.gameObject.name == "Player") && (!playerEnterTrigger))
		{
			playerScript.playerIsOnPlatform = true;
			playerEnterTrigger = true;
			other.transform.parent = transform;
			// This object must have a parent, because its audio source is looked up there.
			if (transform.parent.audio)
			{ transform.parent.audio.Play(); }
		}
	}
	
	public virtual void OnTriggerExit(  Collider other  ) {
		if (other.gameObject.name == "Player")
		{ 
			other.transform.parent = null;
			playerEnterTrigger = false;
			if (transform.parent.audio)
			{ transform.parent.audio.Stop(); }	
			playerScript.playerIsOnPlatform = false;
		}
	}
}
