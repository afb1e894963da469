/*
 * Lets the player drive a cart left and right between two fixed bound markers while standing in
 * its trigger. Entering the trigger freezes the player's own movement and shows a button hint for
 * hintDisplay seconds. Leaving restores movement and turns the lights off. Each frame, holding
 * Burn plus a direction moves the cart toward the matching bound and runs animation, audio and
 * wheel particles; with no such input all three are stopped. Start must run before any trigger or
 * Update, because it fetches the player script, the child objects and the original audio volume.
 * Nothing here starts the volume-fade or reset-flag coroutines.
 */
using UnityEngine;
using System.Collections;

public class MinecartController : MonoBehaviour {
	
	public float Speed;
	
	public int lastInput = 1;
	
	public float hintDisplay = 5.0f;
	
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	Texture button;
	
	Transform hint;
	bool playerOn = false;
	
	public Transform cartLightL;
	public Transform cartLightR;
	
	Transform leftBounds;
	Transform Platform;
	
	Vector3 OriginSpot;
	
	Transform rightBounds;
	public Transform wheel1;
	public Transform wheel2;
	public Transform wheel3;
	public Transform wheel4;
	
	GameObject player;
	Player playerScript;
	
	public bool resetcart = false;
	
	Transform cartAnim;
	
	float playerRangeL;
	float playerRangeR;
	
	float audVolOrig;
	
	public bool stopcartL;
	public bool stopcartR;
		public void Start () 
		{
			player = GameObject.Find("Player");
			playerScript = (Player) player.GetComponent("Player");
			
			Platform = transform.FindChild("Platform Collision");
			rightBounds = transform.FindChild("Right Bounds");
			leftBounds = transform.FindChild("Left Bounds");
			hint = transform.FindChild("Hint 3D");
			// The hint stays hidden until the player enters the trigger.
			hint.transform.active = false;
			
			cartAnim = transform.FindChild("Model");
			
			OriginSpot = transform.position;
			// Unparenting the bounds keeps them fixed in world space; as children they would move
			// with the cart, so MoveTowards would chase a target that moves with it.
			leftBounds.parent = null;
			rightBounds.parent = null;
			
			rightBounds.transform.renderer.enabled = false; 
			leftBounds.transform.renderer.enabled = false;
			
			// Kept as the ceiling that raiseVolume climbs back to.
			audVolOrig = audio.volume; 
			
			cartLightR.active = false;
			cartLightL.active = false;
			
			// The controller texture is the default; OnTriggerEnter swaps in the keyboard texture
			// when the player is using keyboard input.
			button = xboxButton;
		}
		
	public IEnumerator OnTriggerEnter (Collider hit) {
		if(hit.name == "Player"){
			playerOn = true;
			playerScript.CantMove = true;
			hint.transform.active = true;
			
			if(playerScript.keyboardInput == true) 
				hint.renderer.material.mainTexture = keyboardButton;
			if(!playerScript.keyboardInput) 
				hint.renderer.material.mainTexture = button;
				
			// The hint is hidden after hintDisplay seconds even if the player is still on the
			// cart.
			yield return new WaitForSeconds (hintDisplay);
			hint.transform.active = false;
		}
	}
	
	public void OnTriggerExit (Collider hit) {
		if(hit.name == "Player"){
			playerOn = false;
			cartLightR.active = false;
			cartLightL.active = false;
			playerScript.CantMove = false;
			hint.transform.active = false;
		}
	}
	public void Update () {
		
		// The right branch is tested first, so holding both directions drives right. The D-pad
		// must read exactly 1, while the stick needs more than 0.8. A set stopcartR blocks right
		// travel.
		if(playerOn == true && stopcartR == false && Input.GetButton( "Burn")
			&& (Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1 || Input.GetAxis("Horizontal") > 0.8f)){
				// MoveTowards lands exactly on the bound and stops there. For example, with Speed
				// 4 and a 0.02 s frame the cart moves 0.08 units.
				transform.position = Vector3.MoveTowards(transform.position,
					rightBounds.position,
					Speed*Time.deltaTime);
				
				lastInput = 1;
				
				cartLightR.active = true;
				cartLightL.active = false;
				
				// A negative speed plays the clip backwards for rightward travel, at eight times
				// the normal rate.
				cartAnim.animation["Kart Animation"].speed = -8f;
				cartAnim.animation.Play();
				if(!audio.isPlaying)audio.Play();
				
				// Only the first wheel is checked, because all four are started and stopped
				// together.
				if(!wheel1.particleSystem.isPlaying)
				{
					wheel1.particleSystem.Play(); 
					wheel2.particleSystem.Play(); 
					wheel3.particleSystem.Play(); 
					wheel4.particleSystem.Play(); 
				}
		}else if(playerOn == true && stopcartL == false && Input.GetButton( "Burn")
			&& (Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1 || Input.GetAxis("Horizontal") < -0.8f)){
				transform.position = Vector3.MoveTowards(transform.position,
					leftBounds.position,
					Speed*Time.deltaTime);
				
				cartLightL.active = true;
				cartLightR.active = false;
				
				cartAnim.animation["Kart Animation"].speed = 8f;
				cartAnim.animation.Play();
				if(!audio.isPlaying)audio.Play() ;
				
				if(!wheel1.particleSystem.isPlaying)
				{
					wheel1.particleSystem.Play(); 
					wheel2.particleSystem.Play(); 
					wheel3.particleSystem.Play(); 
					wheel4.particleSystem.Play(); 
				}
				
				// lastInput is 0 only while driving left; the right and idle branches set it to 1.
				lastInput = 0;
			
		}else{
			cartAnim.animation.Stop();
			
			if(audio.isPlaying == true )audio.Stop() ;
			
				if(wheel1.particleSystem.isPlaying == true) 
				{
					wheel1.particleSystem.Stop(); 
					wheel2.particleSystem.Stop(); 
					wheel3.particleSystem.Stop(); 
					wheel4.particleSystem.Stop(); 
				}
				lastInput = 1;
				
		}
	}
	/// <summary>
	/// Sets resetcart two seconds after it is started; Resetcart clears the flag one second after
	/// it is started.
	/// </summary>
	public IEnumerator ResetcartWait() 
	{
			yield return new WaitForSeconds(2);
			resetcart = true;
	}
	public IEnumerator Resetcart() 
	{
			yield return new WaitForSeconds(1);
			resetcart = false;
	}
	
	/// <summary>
	/// Drops the volume by 0.01 at least every 0.01 s until it reaches 0.01 or less. From 0.5 this
	/// takes about 49 steps.
	/// </summary>
	public IEnumerator lowerVolume(){
	
		while(audio.volume > 0.01f){
			audio.volume -= 0.01f;
			yield return new WaitForSeconds (0.01f);
		}
	}
	
	public IEnumerator raiseVolume(){
	
		// Climbs back in 0.01 steps until the volume reaches the value saved in Start.
		while(audio.volume < audVolOrig){
			audio.volume += 0.01f;
			yield return new WaitForSeconds (0.01f);
		}
	}
}
