/*
 * When an object named Player enters, sets the player's trap velocity y to 10, plays the sibling
 * Model animation and plays this object's sound.
 */
using UnityEngine;

public class MushroomJump : MonoBehaviour {
	
	public float jump;
	
	GameObject player;
	Player playerScript;
	
	// Use this for initialization
	public void Start () 
	{
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player") ;
		
	
	}	
	
	public void OnTriggerEnter (Collider hit) {
	
		if(hit.gameObject.name == "Player")
		{
			playerScript.trapVelocity.y = 10;
			transform.parent.FindChild("Model").animation.Play();
			audio.Play();
		}
	}
	
	
}
