using UnityEngine;
using System.Collections;

/// <summary>
/// Class that represents a collectable torch light and toggling on a GUI icon at the top left of the screen, perphaps states if the torch has been found or hasn't been found
/// </summary>
[System.Serializable]
public class TorchLight : MonoBehaviour {

	// Particle system added as a reference at the in game attached torch
	public ParticleSystem TorchParticleInside;
	
	// Particle system added as a reference at the in game attached torch
	public GameObject TorchParticleOutside;
	
	// Particle start effect
	public ParticleSystem TorchStartPS;
	
	// Reference to the torch light in game
	public Light lightOn;
	
	// We want to store reference to the GUI torch item 
	private GUITexture tex;
	
	// References to the sound effects and the looping torch burn
	public AudioClip TorchStart;
	public AudioClip TorchUI;
	public AudioClip DoorOpen;
	public AudioSource TorchBurn;
	
	// We only want to call this once so have a bool flag to check if the torch has been turned on
	private System.Object soundplayed;
	/// <summary>
	/// Holds a boxed bool. The (bool) casts in OnTriggerStay need Start to have set it first.
	/// </summary>
	public System.Object UIsoundplayed;
	
	public bool OpenChest = false;
	
	// Used as a static method so we can quickly check how many torches have been collected
	 [System.NonSerialized]
    public static int TorchesLit;
	
	private GameObject lantern;
	private GameObject lanternLight;
	private GameObject lanternTarget;
	public Texture lanternLitTexture;
	public AudioClip lanternStart;
	
	public Texture2D torchUiTextureOn;
	private Texture2D torchUiTextureOff;
	
	private bool doorSoundPlayed;
	private bool torchSoundPlayed;
	
	private bool isLit;
	
	// Used to see what type of button we want to be displayed above the torches
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	/// <summary>
	/// IMPORTANT GAMEOBJECT DESTROY - dont use static readonly for these objects then!!
	/// </summary>
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture Clone3;
	private GUITexture Clone4;
	
	// Gui texture to be destroyed after torch is lit
	public GUITexture hintBackground;
	
	private GameObject player;
	private Player playerScript;
	
	private GUITexture hintClone;
	
	// We also want to store a reference to the main camera attached objects
	private Camera MainCamera;
	private AudioListener mainCamAudio;
	private CameraAttributes camMainScript;
	
	// we want to change it's values when the ball has been destroyed
	private GameObject Balloon;
	private BalloonMove BalloonScript;
	private bool balloonFound = false;
	
	// Platforms the outside torch particles are placed on
	private GameObject torch1OutsideLocation;
	private GameObject torch2OutsideLocation;
	private GameObject torch3OutsideLocation;
	
	// The 3D hint shown above the torch
	private Transform hint;
	
	private GameObject lantern2;
	private Transform camLight;
	private Transform lanternParticle;
	
	private float camSpeed;
	private float camSpeedTemp;
	
	
	public void Start () 
	{	
		// Needs a child named "Hint 3D" with a renderer, and a scene object "lantern2" with a
		// "Camera Light" child.
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		
		lanternTarget = GameObject.Find("lantern2");
		
		torch1OutsideLocation = GameObject.Find("Torch Platform Blue");
		torch2OutsideLocation = GameObject.Find("Torch Platform Green");
		torch3OutsideLocation = GameObject.Find("Torch Platform Red");
		
		
		soundplayed = false;
		UIsoundplayed = false;
		
		// Static and shared by every torch, and every torch's Start sets it back to 0.
		TorchesLit = 0;
		
		MainCamera =  GameObject.FindWithTag( "MainCamera" ).camera;
		lantern2 = GameObject.Find("lantern2");
		camLight = lantern2.gameObject.transform.FindChild("Camera Light");

		// sets up the attached script references
		mainCamAudio = (AudioListener) MainCamera.GetComponent(typeof (AudioListener));
		camMainScript = (CameraAttributes) MainCamera.GetComponent("CameraAttributes");
	
		camSpeed = camMainScript.smoothTime;
		// This is the value camera smoothTime is set to when the cutscene ends.
		camSpeedTemp = 0.2f;
		
		// we want to get the balloon script
		Balloon = GameObject.FindWithTag( "Balloon" );
		
		// only if found!!!
		if (Balloon) BalloonScript = (BalloonMove) Balloon.GetComponent(typeof (BalloonMove));
		
		player = GameObject.Find("Player");
        playerScript = (Player) player.GetComponent("Player");
	
		// The torch name picks its UI icon, lantern and outside platform. Any other name leaves
		// tex, lantern and lanternLight unset.
		if(transform.name == "torch1" || transform.name == "torch1 Snow") 
		{
			tex = GameObject.Find("TorchOn1").guiTexture;
			lantern = GameObject.Find("lantern1");
			lanternLight = GameObject.Find("Lantern Light 1");
			lanternParticle = lantern.transform.FindChild("Particle"); 
			
			// The outside flame sits 0.5 above its platform and only moves if that platform
			// exists.
			if (torch1OutsideLocation)
			TorchParticleOutside.transform.position = new Vector3(torch1OutsideLocation.transform.position.x, torch1OutsideLocation.transform.position.y + 0.5f,torch1OutsideLocation.transform.position.z);
		}
		
		else if(transform.name == "torch2" || transform.name == "torch2 Snow")
		{
			tex = GameObject.Find("TorchOn2").guiTexture;
			lantern = GameObject.Find("lantern2");
			lanternLight = GameObject.Find("Lantern Light 2");
			lanternParticle = lantern.transform.FindChild("Particle"); 
			
			if (torch2OutsideLocation)
			TorchParticleOutside.transform.position = new Vector3(torch2OutsideLocation.transform.position.x, torch2OutsideLocation.transform.position.y + 0.5f,torch2OutsideLocation.transform.position.z);
		}

		else if (transform.name == "torch3"|| transform.name == "torch3 Snow")
		{
			tex = GameObject.Find("TorchOn3").guiTexture;
			lantern = GameObject.Find("lantern3");
			lanternLight = GameObject.Find("Lantern Light 3");
			lanternParticle = lantern.transform.FindChild("Particle"); 
			
			if (torch3OutsideLocation)
			TorchParticleOutside.transform.position = new Vector3(torch3OutsideLocation.transform.position.x, torch3OutsideLocation.transform.position.y + 0.5f,torch3OutsideLocation.transform.position.z);
		}
	
		// Every non-keyboard device shows the Xbox button.
		button = xboxButton;
		
	}
	
	/// <summary>
	/// Called each physics step while a collider stays inside, and each call starts a coroutine.
	/// The two flags keep the lighting block and the cutscene block to one run each.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerStay(Collider hit)
	{
		/// IMPORTANT GAMEOBJECT DESTROY - wherever using static readonly dont use a simple !Clone1check as sometimes the GUI tex are destroyed 
		/// even if this instanceID exists, had a few bugs with the unlit torches and the torch is lit effects simply cos were destoring these onright away
		if(hit.gameObject.name == "Player" && Clone1 == null && !isLit && hit.gameObject.name != "Bullet(Clone)")
		{
			hint.renderer.enabled = true;
			
			// Show the button matching the players input device
			if(playerScript.keyboardInput)
						hint.renderer.material.mainTexture = keyboardButton;
			
			if(playerScript.keyboardInput == false)	
						hint.renderer.material.mainTexture = button;
			
			TorchStartPS.Play();
			
		}
		
		
		// && binds before ||, so a Bullet(Clone) or Fire Damage collider lights the torch without
		// the player or the Burn button.
		if( hit.gameObject.name == "Player" && Input.GetButton ("Burn") || (hit.gameObject.name == "Bullet(Clone)" ||  hit.gameObject.name == "Fire Damage"))
		{
			hint.renderer.enabled = false;
			
			// Set before anything else so the hint never shows again.
			isLit = true;
			if((bool)soundplayed == false )
			{
				//turn the flag on so we only do this code once
				playerScript.CandleHappy.Play();	
					
				// Play the chest animation and the torch animation
				transform.animation.Play();
					
				// this will happen indefinitely but will look like a loop
				TorchParticleInside.Play();
				
				TorchParticleOutside.particleSystem.Play();
				TorchParticleOutside.light.enabled = true;
				
				TorchStartPS.Stop();
				
				TorchStartPS.audio.Play();
				
				// Play the looping torch burn sound effect
				TorchBurn.Play();
					
				//Increase the torch light to full light (from 3.6 (dull)
				lightOn.range = 4;
					
				soundplayed = true;
				
				AudioSource.PlayClipAtPoint(TorchStart, new Vector3(0, 0, 0), 0.3f );
				
				
				// Dont allow player to move
				playerScript.GameOver = true;
				// The player stays frozen until the end of the cutscene. If this object is
				// destroyed or disabled mid-sequence, the coroutine stops and these flags stay
				// set.
				playerScript.CanDamage = false;
			
				// does the balloon exist?? If so do this code!
				if (BalloonScript)
					BalloonScript.FreezeBalloon = true;
				
				// Finally destory the GUI GameObjects as we dont need them any more ;)
				Destroy(Clone1);
				Destroy(Clone2);
				Destroy(Clone3);
				Destroy(Clone4);
				
				Destroy(hintClone);
			}
			
			// This should soley be called once
			
			if((bool)UIsoundplayed == false)
			{	
				// Turn the camera light on
				camLight.light.enabled = true;
				
				// Set before the first wait so calls during the cutscene skip this block.
				UIsoundplayed = true;
				
				OpenChest = true;
				
				// Play the GUI torch icon animation
				tex.animation.Play();
					
				// Change the textures on the GUI overlay image near the top right side of the screen, with small animation
				tex.guiTexture.texture = torchUiTextureOn;
				
				AudioSource.PlayClipAtPoint(TorchUI, new Vector3(0, 0, 0), 0.4f );
					
				// Counted before the waits. The door check reads the shared count about 5 s later.
				TorchesLit++;
				
				// Allow some time for the UI + Light to be lit before fading screen out and searching for other objects
				yield return new WaitForSeconds(3);
				
				// Zero smoothTime lets the camera jump to the new target while the screen is
				// faded. Each fade step gets 0.5 s.
				camMainScript.smoothTime = 0;
				camMainScript.SendMessage("fadeOut");
				
				yield return new WaitForSeconds(0.5f);
				
				camMainScript.target = lanternTarget.transform;
				
				yield return new WaitForSeconds(0.5f);
				
				camMainScript.SendMessage("fadeIn");  
				
				// We want to wait for the screen fade to stop before lighting lantern up!
				yield return new WaitForSeconds(1);
				
				// We also want to lit up the lantern
				lanternLight.light.enabled = true;
				
				// The lantern renderer needs at least four materials, and slot 3 takes the lit
				// texture.
				lantern.transform.renderer.materials[3].mainTexture = lanternLitTexture;
				
				
				lanternParticle.particleSystem.Play();
				AudioSource.PlayClipAtPoint(lanternStart, new Vector3(0, 0, 0), 1f );
				
				// IMPORTANT - so the door / chest doesnt play animation lots of times!
				
				if(TorchesLit == 3)
				{
					GameObject[] DoorControllers; 
					// Only the torch whose sequence sees the count at 3 opens the doors. Matching
					// doors open one after another, each 1.5 s after the previous one, and the
					// torch sound plays only before the first.
					DoorControllers = GameObject.FindGameObjectsWithTag("Door");
					
					foreach (GameObject DoorController in DoorControllers)
					{
						// Havely GUI'ish.. bloody slow torch door at the ed ;)
					if(DoorController.name == "Candle Door R" || DoorController.name == "Candle Door L")
					{
						yield return new WaitForSeconds(1);
						if(torchSoundPlayed == false)
						{
							AudioSource.PlayClipAtPoint(TorchStart, new Vector3(0, 0, 0), 0.3f );
							torchSoundPlayed = true;
						}
						
						yield return new WaitForSeconds(0.5f);
						
						DoorController.animation.Play();
						DoorController.audio.Play();
					}
						
					}
				}
				
				// With no doors, the camera returns to the player about 10 s after lighting.
				yield return new WaitForSeconds(4);
				
				camMainScript.SendMessage("fadeOut");
				
				yield return new WaitForSeconds(0.5f);
				
				camMainScript.target = player.transform;
				
				yield return new WaitForSeconds(0.5f);
				
				camMainScript.SendMessage("fadeIn");
				
				camMainScript.smoothTime = camSpeedTemp;
			
				camLight.light.enabled = false;
				
				MainCamera.enabled = true;
				mainCamAudio.enabled = true;
				playerScript.GameOver = false;
				playerScript.CanDamage = true;
				
				if (BalloonScript)
					BalloonScript.FreezeBalloon = false;
			}
			
		}
	}
	
	
	/// <summary>
	/// Runs for any collider leaving the trigger.
	/// </summary>
	public void OnTriggerExit()
	{
		hint.renderer.enabled = false;
		
		// Finally destory the GUI GameObjects as we dont need them any more ;)
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		Destroy(hintClone);
	}
  
}
