using UnityEngine;

/// <summary>
/// Makes the balloon rise while Burn is held and the player is inside this trigger, and plays the
/// pulse animation forward or backward depending on vertical velocity.
/// </summary>
[System.Serializable]
public class BalloonStick : MonoBehaviour {
	
	public Light balLight;
	public AudioClip CandleBurn;										//Sound for candle burning
	
	private bool playerEnterTrigger;
		
	private GameObject player;											//Reference to the player object
	private bool goUp;
	private bool animtionPlayed;
	private Player playerScript;
	
	private BalloonMove balloonScript;
	
	private Transform balloon;
	private Camera MainCamera;
	private CameraAttributes camMainScript;											//Reference to the camera's script
	
	private float camSpeed;												//Will be used to store the smoothTime from camera script, so we can reset it after
	private float camSpeedTemp;											//Will be used to change camera smoothTime temporarily

	private CharacterController charControl;
	
	public void Start()  {
		// Get reference to player and its script
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		charControl = (CharacterController) player.GetComponent(typeof(CharacterController));
		
		balloon = transform.parent;
		balloonScript = (BalloonMove) balloon.GetComponent("BalloonMove");
		
		//Reference camera and it's script to change, then reset smootime
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		camMainScript = (CameraAttributes) MainCamera.GetComponent("CameraAttributes");
		
		camSpeed = camMainScript.smoothTime;
		camSpeedTemp = 0.2f;
	}
	
	public void Update () {
															
		// Press burn button to raise balloon
		
		if (Input.GetButton("Burn") && playerEnterTrigger) 
			balloonUp();
		
		// Loop balloon
		if ( (balloonScript.velocity.y <= 0) && balloon.animation["Balloon Pulse"].normalizedTime < 0 )  {
			balloon.animation["Balloon Pulse"].normalizedTime = 0;
			balloon.animation.Play("Balloon Pulse");
			balloon.animation["Balloon Pulse"].speed = 1;	
			balloon.animation.CrossFade("Balloon Pulse",0.1f);
		}
		else if (balloonScript.velocity.y > 0) {
			balloon.animation.Play("Balloon Pulse");
			balloon.animation["Balloon Pulse"].speed = -1;	
			balloon.animation.CrossFade("Balloon Pulse",0.1f);
		}
		
		// Turn off light when the player is dead
		if (playerScript.bIsDead) 
			balLight.light.enabled = false;			//Turn off light
	}
	
	public void OnTriggerEnter(Collider other) {
		
			// The flag stops a second enter from re-running setup while the player is already
			// inside.
			if (other.gameObject.name == "Player" && !playerEnterTrigger) {
					
					playerEnterTrigger = true;						// Very important
					// Parenting the player to the stick makes them ride along as the balloon
					// moves.
					other.transform.parent = transform;				// Player parent is balloonstick for trigger enter and exit
					
					balLight.light.enabled = true;					// Turn on light
					// Stays true until OnTriggerExit clears it, so leaving the trigger is the only
					// way to get movement back.
					playerScript.CantMove = true;					// Player can only move in the balloon
			}
	}
	
	public void OnTriggerExit(Collider other) {
		
		if (other.gameObject.name == "Player") {
		
			playerEnterTrigger = false;
			balLight.light.enabled = false;								// Turn off light
			other.transform.parent = null;											// Unparent
			
			playerScript.CantMove = false;							// Player can move again
		}
	}
	
	public void balloonUp () {
		
		// Adds 40 units per second to the upward speed for each frame Burn is held; at 60 fps that
		// is about 0.67 per frame.
		balloonScript.velocity.y = balloonScript.velocity.y + 40 * Time.deltaTime;
		
		// No double play
		if (playerScript.DamageParticleSystem.isPlaying == false && audio.isPlaying == false)  {
			// Play flame
			playerScript.DamageParticleSystem.Play();
		
			// Play Sound
			audio.PlayOneShot(CandleBurn, 0.5f);
		}
	}
}
