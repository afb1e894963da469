/*
 * Opens or closes a hidden floor panel to follow the activate flag on the same object's
 * activateObject component, and lights the child named Light while the panel moves. Update starts
 * a coroutine whenever the flag and animPlayed disagree.
 */
using UnityEngine;
using System.Collections;

public class hiddenFloorPanelOpen : MonoBehaviour
{
	private bool activate;
	
	//Get Player Script
	private GameObject player;
	private Player playerScript;
	
	//Get Activate Variable
	private activateObject activateScript;
	
    private bool animPlayed;
	
	//Get Lights
	private Transform lightSource;
	
	// Use this for initialization
	public virtual void Start ()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
		activateScript = transform.GetComponent(typeof(activateObject)) as activateObject;
		
		lightSource = transform.FindChild("Light");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
		if(activateScript.activate && !animPlayed) StartCoroutine(openFloorPanel());
		else if(activateScript.activate == false && animPlayed) StartCoroutine(closeFloorPanel());
		
	}
	
	//Functions for activating the trigger with another object's script
	
	public virtual IEnumerator openFloorPanel(){
		// animPlayed is set before the first yield, so Update sees the new state on the next frame
		// and does not start this coroutine again.
		animPlayed = true;
		lightSource.light.enabled = true;
		
		// Time 0 with speed 0.5 plays the clip forward at half rate. The close coroutine uses time
		// 1 with speed -0.5 to run it backwards.
		animation["Hidden Floor Panel Anim"].normalizedTime = 0;
			animation["Hidden Floor Panel Anim"].speed = 0.5f;
			transform.animation.Play();
			
			audio.Play();
			
			// The light goes off seven seconds after the move starts.
			yield return new WaitForSeconds(7);
			lightSource.light.enabled = false;
			
	}
		
		public virtual IEnumerator closeFloorPanel(){
		animPlayed = false;
		lightSource.light.enabled = true;
		
		animation["Hidden Floor Panel Anim"].normalizedTime = 1;
			animation["Hidden Floor Panel Anim"].speed = -0.5f;
			transform.animation.Play();
			
			audio.Play();
			
			yield return new WaitForSeconds(7);
			lightSource.light.enabled = false;
			
	}
	
	
	
		public virtual void activateYes (){
		
		activateScript.activate = true;
		
	}
	
	public virtual void activateNo (){
		
		activateScript.activate = false;
		
	}
}
