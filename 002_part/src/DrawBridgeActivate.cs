/*
 * Lowers a drawbridge when the player presses Burn inside the trigger or a bullet clone enters it.
 * While the player waits, a hint shows the button for the current input type. The timed sequence
 * locks the player, slows the camera and points it at the bridge, plays the parent's animation and
 * sound, then returns the camera and control. bridgeUp makes it happen once.
 */
using UnityEngine;
using System.Collections;

public class DrawBridgeActivate : MonoBehaviour {
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	public AudioClip activeSound;
	
	private GameObject player;
	private Player playerScript;
	
	private bool bridgeUp;
	
	private Transform hint;
	private bool inTrigger;
	private Transform flame;
	
	private CameraAttributes camMainScript;
	private GameObject MainCamera;
	// Use this for initialization
	 void Start () {
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		
		MainCamera = GameObject.FindWithTag("MainCamera");
		camMainScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
		
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		
		flame = transform.FindChild("Flame");
		button = xboxButton;

	}
	
	void Update () {
		
		if(inTrigger && bridgeUp == false){
			hint.renderer.enabled = true;
			
			if(playerScript.keyboardInput)
				hint.renderer.material.mainTexture = keyboardButton;
			if(playerScript.keyboardInput == false)
				hint.renderer.material.mainTexture = button;
		}
		
		if(inTrigger && Input.GetButton("Burn") && bridgeUp == false){
			hint.renderer.enabled = false;
			flame.particleSystem.Play();
			audio.PlayOneShot(activeSound);
		
			StartCoroutine(dropBridge());
		}
	
	}
	
	void OnTriggerEnter( Collider hit ){
		if(hit.gameObject.name == "Player")
			inTrigger = true;
		
		if(hit.gameObject.name == "Bullet(Clone)" && bridgeUp == false){
			flame.particleSystem.Play();
			audio.PlayOneShot(activeSound);
		
			StartCoroutine(dropBridge());
		}
	}
	
	IEnumerator dropBridge(){
		// Set before the first yield, so holding Burn on later frames cannot start the sequence
		// again.
		bridgeUp = true;
		playerScript.GameOver = true;
		playerScript.CanJump = false;
		playerScript.CanDamage = false;
		yield return new WaitForSeconds(1.5f);
		// Tripled here and divided by three at the end, so the camera moves more slowly during the
		// pan and then returns to its earlier smoothing.
		camMainScript.smoothTime = camMainScript.smoothTime * 3;
		camMainScript.target = transform.parent;
		yield return new WaitForSeconds(1);
		transform.parent.animation.Play();
		transform.parent.audio.Play();
		yield return new WaitForSeconds(4);
		camMainScript.target = player.transform;
		yield return new WaitForSeconds(1);
		camMainScript.smoothTime = camMainScript.smoothTime/3;
		playerScript.GameOver = false;
		playerScript.CanJump = true;
		playerScript.CanDamage = true;
	}
	
	/// <summary>
	/// Any collider leaving clears inTrigger and hides the hint.
	/// </summary>
	void OnTriggerExit(){
		inTrigger = false;
		hint.renderer.enabled = false;
	}
}
