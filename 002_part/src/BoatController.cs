/*
 * Drives a boat left and right between two bound markers while the player rides it and holds Burn
 * plus a direction, playing smoke, fire, splash and sail effects and fading the engine sound up or
 * down. Trigger enter and exit set playerOn, lock the player's own movement and show a timed
 * control hint. When the player dies and the boat is idle, a delayed flag pulls the boat toward
 * whichever bound is nearer the player, and reaching a bound clears that flag a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BoatController : MonoBehaviour {
	
	public float Speed;
	public float sailTransSpeed;
	public int lastInput;
	public float hintDisplay;
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	private Transform hint;
	private bool playerOn;
	private Transform leftBounds;
	private Transform Platform;
	private Vector3 OriginSpot;
	private Transform rightBounds;
	private Transform smoke;
	private Transform splashL;
	private Transform splashR;
	private Transform fire;
	private GameObject player;
	private Player playerScript;
	private bool resetBoat;
	private Transform boatLight;
	private Transform boatAnim;
	private float playerRangeL;
	private float playerRangeR;
	private float audVolOrig;
	private bool lowering;
	public bool stopBoatL;
	public bool stopBoatR;
	
	
	/// <summary>
	/// These are defaults for fields the inspector can override; hintDisplay is in seconds, and
	/// lastInput 1 means the boat last sailed right.
	/// </summary>
	public BoatController()  {
		sailTransSpeed = 0.5f;
		lastInput = 1;
		hintDisplay = 5;
	}
	
	public void Start()  {
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		
		Platform = transform.FindChild("Platform Collision");
		rightBounds = transform.FindChild("Right Bounds");
		leftBounds = transform.FindChild("Left Bounds");
		smoke = transform.FindChild("Smoke");
		fire = transform.FindChild("Fire");
		splashL = transform.FindChild("splashL");
		splashR = transform.FindChild("splashR");
		hint = transform.FindChild("Hint 3D");
		hint.transform.active = false;
		boatAnim = transform.FindChild("Model");
		boatLight = transform.FindChild("Light");
		
		OriginSpot = transform.position;
		// The bounds are detached so they stay fixed in the world while the boat moves toward
		// them.
		leftBounds.parent = null;
		rightBounds.parent = null;
		rightBounds.transform.renderer.enabled = false;
		leftBounds.transform.renderer.enabled = false;
		
		// raiseVolume fades the sound back up to this volume.
		audVolOrig = audio.volume;							//Get sound before remove for reset later
		
		// Gamepad players see this texture in the hint; keyboard players get keyboardButton
		// instead.
		button = xboxButton;
	}
	
	/// <summary>
	/// Because this is a coroutine, the hint hides itself hintDisplay seconds after entry, which is
	/// 5 by default.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider hit) {
		
		if (hit.name == "Player") {
			playerOn = true;
			playerScript.CantMove = true;
			
			//Hint display	
			hint.transform.active = true;
			
			//Turn on light
			if (boatLight)
				boatLight.transform.active = true;
			
			//Set hint image at start, won't update
			if (playerScript.keyboardInput)
				hint.renderer.material.mainTexture = keyboardButton;
			
			if (playerScript.keyboardInput == false)
				hint.renderer.material.mainTexture = button;
				
			yield return new WaitForSeconds(hintDisplay);
			
			// Hint not display
			hint.transform.active = false;	
			}
	}
	
	public void OnTriggerExit(Collider hit) {
		if (hit.name == "Player") {
			playerOn = false;
			
			// Turn off light
			if (boatLight)
				boatLight.transform.active = false;
			
			playerScript.CantMove = false;
			
			//Hint removed
			hint.transform.active = false;
		}
	}
	
	public void Update () {
		
		bool boatMoving = false;
	
		// These distances decide which bound the boat is pulled to when resetBoat is set.
		playerRangeL = Vector3.Distance(leftBounds.transform.position, player.transform.position);
		playerRangeR = Vector3.Distance(rightBounds.transform.position, player.transform.position);
		
		//Use player input logic
		if (playerOn && (stopBoatR == false) && (Input.GetButton("Burn"))) {
			// Right is tested first. When it moves the boat, boatMoving stops the left branch from
			// also running this frame.
			if (Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1 || (Input.GetAxis("Horizontal") > 0.8F))  {
			transform.position = Vector3.MoveTowards(transform.position, rightBounds.position, Speed * Time.deltaTime);
			lastInput = 1;
			
			//Effects
			if (smoke != null)  {
				smoke.particleSystem.Play();
				fire.particleSystem.Play();
			}
			
			if (boatAnim)
				boatAnim.animation.CrossFade("Sail Full R", sailTransSpeed);
				
			splashR.particleSystem.Play();
			splashL.particleSystem.Play();
			
			// A rise starts only while the volume is below the original, and the loop in
			// raiseVolume stops there.
			if (audio && audio.volume < audVolOrig)  {
				StartCoroutine(raiseVolume());
			}
			
			boatMoving = true;
		}
		}
		
		//Use player input logic
		if (!boatMoving && playerOn && (stopBoatL == false) && (Input.GetButton("Burn"))) {
			if (Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1 || (Input.GetAxis("Horizontal") < -0.8F ) )  {
			transform.position = Vector3.MoveTowards(transform.position, leftBounds.position, Speed * Time.deltaTime);
			lastInput = 0;
			
			//Effects
			if (smoke != null)  {
				smoke.particleSystem.Play();
				fire.particleSystem.Play();
			}
			
			//Animation
			if (boatAnim)
				boatAnim.animation.CrossFade("Sail Full L", sailTransSpeed);
				
			//Wave effects
			splashR.particleSystem.Play();
			splashL.particleSystem.Play();
			
			if (audio && audio.volume < audVolOrig)  {
				StartCoroutine(raiseVolume());
			}
			
			boatMoving = true;
		}
		}
		
		//Reset boat if player is dead
		if (!boatMoving && playerScript.bIsDead) {
			// This starts a new two-second wait on every frame that the player is dead and the
			// boat is idle; the first wait to finish sets resetBoat.
			StartCoroutine(ResetBoatWait());
		}
		
		
		else if (!boatMoving)
		{
			//Stop Smoke
			if (smoke != null)  {
				smoke.particleSystem.Stop();
				fire.particleSystem.Stop();
			}
			
			//Back to idle animation
			//Return to last animation direction
			if (boatAnim && lastInput == 0)
				boatAnim.animation.CrossFade("Sail Idle L", sailTransSpeed);
			else if (boatAnim && lastInput == 1)
				boatAnim.animation.CrossFade("Sail Idle R", sailTransSpeed);
				
			//Stop Particle
			splashL.particleSystem.Stop();
			splashR.particleSystem.Stop();
				
			// lowerVolume stops at 0.01 and sets lowering while it runs, so one fade runs at a time.
			if (audio && !lowering && audio.volume > 0.01f)  {
				StartCoroutine(lowerVolume());
			}
		}
		
		
		//Snap boat back if out of bounds
		if (resetBoat)  {
			// The boat moves at Speed + 3 here, so with Speed 2 it returns at 5 units per second;
			// if both distances are equal it does not move.
			if(playerRangeL < playerRangeR)
				transform.position = Vector3.MoveTowards(transform.position, leftBounds.position, (Speed + 3) * Time.deltaTime);
			else if (playerRangeL > playerRangeR)
				transform.position = Vector3.MoveTowards(transform.position, rightBounds.position, (Speed + 3) * Time.deltaTime);
		}
		
		
		//Start Coroutine to reset boat
		if(transform.position == leftBounds.position || (transform.position == rightBounds.position)) {
			// MoveTowards lands exactly on its target, so this equality holds once the boat
			// reaches a bound, and resetBoat then clears after one second.
			StartCoroutine(ResetBoat());
		}
		
		
	}
	
	public IEnumerator ResetBoatWait()  {
		yield return new WaitForSeconds(2);
		resetBoat = true;
	}
	public IEnumerator ResetBoat()  {
		yield return new WaitForSeconds(1);
		resetBoat = false;
	}
	
	//for changing volume
	public IEnumerator lowerVolume() {
		lowering = true;
		
		// Each step takes at least one frame, so starting from volume 0.5 the fade needs about 49
		// steps to reach 0.01.
		while (lowering && audio.volume > 0.01f)  {
			audio.volume = audio.volume - 0.01f;					//Lower by 0.01
			yield return new WaitForSeconds(0.01f);					//Wait some seconds
		}                                        
		lowering = false;
	}
	
	public IEnumerator raiseVolume() {
		// Sailing ends a fade down, and a fade down that begins ends this rise.
		lowering = false;
		
		while (!lowering && audio.volume < audVolOrig)  {
			audio.volume = audio.volume + 0.01f;					//Raise by 0.01
			yield return new WaitForSeconds(0.01f);					//Wait some seconds
		}
	}
}
