/*
 * Moves a bookcase forward or back to follow the activate flag on the same object's activateObject
 * component. Update compares that flag with animPlayed and starts a move only when the two differ,
 * so each change plays once.
 */
using UnityEngine;

public class bookcaseMove : MonoBehaviour
{
	private bool activate;
	
	//Get Player Script
	private GameObject player;
	private Player playerScript;
	
	//Get Activate Variable
	private activateObject activateScript;
	
    private bool animPlayed;
	
	// Use this for initialization
	public virtual void Start ()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
		activateScript = transform.GetComponent(typeof(activateObject)) as activateObject;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
		if(activateScript.activate && !animPlayed) moveBookcase();
		else if(activateScript.activate == false && animPlayed) moveBookcaseBack();
		
	}
	
	//Functions for activating the trigger with another object's script
	
	public virtual void moveBookcase(){
		animPlayed = true;
		// Starting at time 0 with speed 0.5 plays the clip forward at half rate. moveBookcaseBack
		// starts at time 1 with speed -0.5 to play the same clip backwards from its end.
		animation["Bookcase Move Animation"].normalizedTime = 0;
			animation["Bookcase Move Animation"].speed = 0.5f;
			transform.animation.Play();
			
			audio.Play();
			transform.particleSystem.Play();
}
		
		public virtual void moveBookcaseBack(){
		animPlayed = false;
		animation["Bookcase Move Animation"].normalizedTime = 1;
			animation["Bookcase Move Animation"].speed = -0.5f;
			transform.animation.Play();
			
			audio.Play();
			transform.particleSystem.Play();
		
	}
	
	
	
		/// <summary>
		/// These only set the flag, and the move starts in the next Update.
		/// </summary>
		public virtual void activateYes (){
		
		activateScript.activate = true;
		
	}
	
	public virtual void activateNo (){
		
		activateScript.activate = false;
		
	}
}
