/*
 * Runs a one-time crash scene when an object tagged Balloon enters the trigger: thunder, camera
 * shakes, a fade out and the crash sound, then the player is moved to spawnPoint, given back
 * control, and the screen fades in. OnTriggerEnter runs as a coroutine, and eventStarted stops
 * later entries from starting it again.
 */
using UnityEngine;
using System.Collections;

public class balloonCrashStory : MonoBehaviour
{
	public GameObject spawnPoint;
	public AudioSource effectSound;
	public AudioSource thunder;
	public AudioSource balloonCrash;
	
	private GameObject player;
	private Player playerScript;
	
	private Camera MainCamera;
	private CameraShake shakeCam;
	private FadeInOut fadeCam;
	
	private bool eventStarted;
	
	private CharacterController charControl;
	
	//temp script for hiding balloon
	private Transform balloon;
	
	
	
	// Use this for initialization
	public virtual void Start()
	{
		player = GameObject.Find ("Player");
		playerScript = player.GetComponent("Player") as Player;
		charControl = player.GetComponent (typeof(CharacterController)) as CharacterController;
		
		MainCamera = GameObject.FindWithTag ("MainCamera").camera;
		shakeCam = MainCamera.GetComponent("CameraShake") as CameraShake;
		fadeCam = MainCamera.GetComponent ("FadeInOut") as FadeInOut;
		
		balloon = GameObject.FindGameObjectWithTag("Balloon").transform;
		
					
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{
		if (!eventStarted && hit.transform.tag == "Balloon") {
		
			eventStarted = true;
			thunder.Play ();
			camShake ();
			// Timeline from entry: shakes at 0, 1 and 2 seconds, fade out at 2, crash and shake at
			// 2.5, player moved at 4.5, jumping allowed and fade in at 6.5.
			yield return new WaitForSeconds (1);
		
			camShake();
		
			yield return new WaitForSeconds (1);
			camShake();
		
			fadeCam.fadeOut();
			yield return new WaitForSeconds (0.5f);
		
		
			balloonCrash.Play();
			camShake();
		
			yield return new WaitForSeconds (2); //let crash & shake settle down a bit
			player.transform.position = spawnPoint.transform.position;
			// Detaching the player first keeps it active if it was a child of the balloon that is
			// hidden below.
			player.transform.parent = null;
		
			charControl.enabled = true;
		
			playerScript.CantMove = false;
		
		
			balloon.active = false;
		
			yield return new WaitForSeconds (2); //Wait for Fade In
		
			playerScript.CanJump = true;
			playerScript.inBalloon = false;
		
		
			fadeCam.fadeIn();
		
		}
	}
	
	public virtual void camShake(){
		MainCamera.transform.animation.Play();
		}
}
