 using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the intro cutscene as one timed coroutine in Start. Update handles skipping and moves the
/// monsters whose charge flag is set.
/// </summary>
public class IntroStory : MonoBehaviour {

	// Make stuff you will need to access in the code
	GameObject MainCamera;						// Main Camera
	CameraAttributes camScript;
	FadeInOut fadeScript;
	CameraShake shakeScript;
	GameObject beginPoint;						// Camera startpoint
	GameObject midPoint;
	GameObject endPoint;
	GameObject player;						// Player
	
	bool Monster1Charge = false;
	bool Monster2Charge = false;
	bool Monster3Charge = false;
	bool Monster4Charge = false;
	bool skipped = false;
	
	public float Speed;						// Monster speed
	public Transform candle1;					// Candle transforms
	public Transform candle2;
	public Transform candle3;
	public GameObject candleFace1;
	public GameObject candleFace2;
	public GameObject candleFace3;
	
	public Texture scaredFaceTexture;
	
	public Transform smokeMonster1;
	public Transform smokeMonster2;
	public Transform smokeMonster3;
	
	public Transform chargeSpot1;			// Where the monster charges too
	public Transform chargeSpot2;
	public Transform chargeSpot3;
	public Transform chargeSpot4;
	
	public Transform flame1;
	public Transform flame2;
	public Transform flame3;
	public Transform flame4;
	public Transform flame5;
	public Transform flame6;
	public Transform flame7;
	public Transform flame8;
	public Transform flame9;
	public Transform flame10;
	
	public Transform birds1;
	public Transform birds2;
	public Transform birds3;
	public Transform birds4;
	public Transform birds5;
	public Transform birds6;
	public Transform birds7;
	
	public AudioClip smokeAppear;				// Smoke audio clips
	public AudioClip smokeAttack;
	public AudioClip smokeMove;
	public AudioClip birds;
	public AudioClip candleIgnite;
	
	public Component[] bodyParticles;				// Monster components
	public Component[] bodyLights;
	public Component[] bodyLineRender;
	
	public Transform rightHand1;
	public Transform leftHand1;
	
	public Lightning rightHandLine1;
	public Lightning leftHandLine1;

	IEnumerator Start () 
	{
		// Find the Camera and the camera attributes script
		MainCamera = GameObject.Find ("Main Camera");
		// Components are looked up by name and cast. A component missing from the camera gives
		// null, and the first use of it fails.
		camScript = (CameraAttributes) MainCamera.GetComponent("CameraAttributes");
		fadeScript = (FadeInOut) MainCamera.GetComponent("FadeInOut");
		
		// Get smokeMonster1 children components (light, particles, mesh)
		bodyParticles = smokeMonster1.GetComponentsInChildren(typeof(ParticleSystem));
		bodyLights = smokeMonster1.GetComponentsInChildren(typeof(Light));
		bodyLineRender = smokeMonster1.GetComponentsInChildren(typeof(LineRenderer));
		rightHandLine1 = (Lightning) rightHand1.transform.GetComponent("Lightning");
		leftHandLine1 = (Lightning) leftHand1.transform.GetComponent("Lightning");
		
		// Only smokeMonster1's parts are gathered, and it starts fully hidden. The same arrays
		// switch it back on later. Monsters 2 and 3 are shown through emission and light range
		// instead.
		foreach(ParticleSystem P in bodyParticles){ P.Stop(); }				// Stop monster particles
		foreach(Light L in bodyLights){ L.enabled = false; }				// Disable monster light
		foreach(LineRenderer M in bodyLineRender){ M.enabled = false; }		// Disable monster mesh
	
		// Find Camera end points
		beginPoint = GameObject.Find("Beginning Point");
		midPoint = GameObject.Find ("Mid Point");
		endPoint = GameObject.Find("End Point");
		
		
		// Disable Monster Charge Point parents
		chargeSpot1.parent = null;
		chargeSpot2.parent = null;
		chargeSpot3.parent = null;
		chargeSpot4.parent = null;
		
		// Wait a brief moment
		yield return new WaitForSeconds (0.01f);
		// The short wait lets the scene finish loading before the camera gets its first target.
		camScript.target = beginPoint.transform;		// Move camera to first end point
		
		
		// Intro Monster 1
		StartCoroutine( "fadeText" );
		camScript.target = candle1.transform;			// Change camera target to monster
		
		yield return new WaitForSeconds(4);			// Give the monster time to set
		yield return new WaitForSeconds(3);			// Wait to let the monster set

		audio.PlayOneShot( smokeAppear );					// Play Smoke Appear sound
		foreach(Light L in bodyLights){ L.enabled = true; }	// Enable monster light
		foreach(ParticleSystem P in bodyParticles){ P.Play(); }	// Play monster particles
			
		// Mesh parts appear one at a time, 0.1 s apart, so this step lasts 0.1 s per LineRenderer.
		// Four renderers take 0.4 s before the next wait.
		foreach(LineRenderer M in bodyLineRender)
		{
			M.enabled = true; 								// Enable monster mesh
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.25f);
		
		// The two waits add up to 0.5 s between the smoke sound and the birds.
		yield return new WaitForSeconds(0.25f);		// Wait so the birds do not overlap with the smoke sound
		birds1.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.2f);					// Play bird sound
		
		candle1.transform.FindChild("Candle Character").animation.Play("Candle Scare R");		// Candle Scare
		// PlayQueued starts the shake only after the scare clip ends.
		candle1.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");	// Candle Shake
		
		candleFace1.renderer.material.mainTexture = scaredFaceTexture;	// Change candle face
		
		// Speed 2 plays the clip in half its length.
		smokeMonster1.animation["Water Boss Death"].speed = 2.0f;
		smokeMonster1.animation.Play("Water Boss Death");			// Play monster animation
		
		yield return new WaitForSeconds(3);			// Give player time to see the candle scare
		
		rightHandLine1.targetObject = candle1.gameObject;			// Monster Hand to candle
		yield return new WaitForSeconds(0.25f);
		leftHandLine1.targetObject = candle1.gameObject;			// Monster Hand to candle
		
		// Each Play restarts the camera's default animation clip, which gives the shake.
		MainCamera.transform.animation.Play();			// Shake the camera
		yield return new WaitForSeconds(1);
		MainCamera.transform.animation.Play();			// Shake the camera

		Monster1Charge = true;						// Start monster charge
		audio.PlayOneShot(smokeMove);					// Play Smoke Move
		
		yield return new WaitForSeconds(0.8f);		// Wait for monster to jump to the candle
		// Hiding the candle 0.8 s after the charge starts makes it vanish as the monster reaches
		// it.
		candle1.transform.active = false;				// Candle goes poof
		audio.PlayOneShot(smokeAttack);				// Play Smoke Candle Attack

		camShake();							// Shake camera
		yield return new WaitForSeconds(0.2f);
		camShake();
		yield return new WaitForSeconds(0.2f);
		camShake();

		yield return new WaitForSeconds(3);			// Wait for the monster to fly away
		
		// Emission at 0 stops new smoke, but live particles finish their lifetime. The light fade
		// takes 6 steps of 0.05 s, about 0.3 s, so it ends before the monster is disabled 0.5 s
		// later.
		smokeMonster1.particleSystem.emissionRate = 0;	// Set monster emission to 0
		StartCoroutine( monsterLightOff(smokeMonster1) );
		
		yield return new WaitForSeconds (0.5f);
		smokeMonster1.transform.active = false;		// Disable monster

		
		// Intro Monster 2
		yield return new WaitForSeconds(3);			// Wait for monster to jump off screen
		camScript.target = candle2.transform;			// Move Camera to candle
		yield return new WaitForSeconds(6);			// Wait for camera move
		camScript.target = smokeMonster2.transform;	// Move camera to monster
		yield return new WaitForSeconds(3);			// Give camera time to set
		
		audio.PlayOneShot( smokeAppear );					// Play Smoke Appear sound
		StartCoroutine( monsterLightOn(smokeMonster2) );
		smokeMonster2.particleSystem.emissionRate = 250;	// Enable monster emission
		
		yield return new WaitForSeconds(0.25f);	// Wait so the birds do not overlap with the smoke sound
		yield return new WaitForSeconds(0.25f);
		birds2.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.2f);					// Play bird sound
		
		candle2.transform.FindChild("Candle Character").animation.Play("Candle Scare R");		// Candle Scare
		candle2.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");	// Candle Shake
		
		candleFace2.renderer.material.mainTexture = scaredFaceTexture;	// Change candle face
		
		yield return new WaitForSeconds(3);			// Give player time to see the candle scare
		
		// From here Update moves the monster toward chargeSpot2 at Speed units per second. At
		// Speed 10 and 60 fps that is about 0.17 units a frame. MoveTowards stops on the spot
		// without overshooting, and the flag is never cleared.
		Monster2Charge = true;						// Start monster charge
		audio.PlayOneShot(smokeMove);					// Play Smoke Move

		yield return new WaitForSeconds(0.8f);		// Wait for monster to jump to the candle
		candle2.transform.active = false;				// Candle goes poof
		audio.PlayOneShot(smokeAttack);				// Play Smoke Candle Attack
		
		camShake();							// Shake camera
		yield return new WaitForSeconds(0.2f);
		camShake();
		yield return new WaitForSeconds(0.2f);
		camShake();
		yield return new WaitForSeconds(3);			// Wait for the monster to fly away
		
		smokeMonster2.particleSystem.emissionRate = 0;	// Set monster emission to 0
		yield return new WaitForSeconds(0.5f);
		StartCoroutine( monsterLightOff(smokeMonster2) );
		yield return new WaitForSeconds(0.5f);
		smokeMonster2.transform.active = false;		// Disable monster
		yield return new WaitForSeconds(1);			// Wait for the monster to fly away
	
	
		// Intro Monster 3
		camScript.target = midPoint.transform;			// Move camera to last section
		yield return new WaitForSeconds(5);			// Wait for camera to reach mid section
		
		// Each flame stops emitting first and loses its light 0.1 s later, so the visible fire
		// thins before the glow cuts out.
		flame1.particleSystem.emissionRate = 0;			// Disable flame

		audio.PlayOneShot( smokeMove );					// Play Smoke Move
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot( smokeAttack, 0.05f );			// Play Smoke Candle Attack
		birds3.particleSystem.Play();					// Play birds stream
		flame1.light.active = false;					// Disable flame light
		yield return new WaitForSeconds(1);
		
		flame2.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot( smokeAttack, 0.05f );			// Play Smoke Candle Attack
		flame2.light.active = false;
		yield return new WaitForSeconds(2);
		
		flame3.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot( smokeAttack, 0.1f );			// Play Smoke Candle Attack
		birds3.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.02f);					// Play bird sound
		flame3.light.active = false;
		yield return new WaitForSeconds(1);
		
		flame4.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot( smokeAttack, 0.1f );			// Play Smoke Candle Attack
		flame4.light.active = false;
		yield return new WaitForSeconds(0.5f);
		
		flame5.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		
		audio.PlayOneShot( smokeAttack, 0.1f );			// Play Smoke Candle Attack
		birds4.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.02f);					// Play bird sound
		flame5.light.active = false;
		yield return new WaitForSeconds(1);
		
		flame6.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		flame6.light.active = false;
		yield return new WaitForSeconds(0.4f);
		
		flame7.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		flame7.light.active = false;
		yield return new WaitForSeconds(0.5f);
		
		flame8.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot( smokeAttack, 0.05f );			// Play Smoke Candle Attack
		birds5.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.02f);					// Play bird sound
		flame8.light.active = false;
		yield return new WaitForSeconds(0.35f);
		
		flame9.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot( smokeAttack, 0.1f );			// Play Smoke Candle Attack
		flame9.light.active = false;
		yield return new WaitForSeconds(0.5f);
		
		flame10.particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);

		audio.PlayOneShot( smokeAttack, 0.05f );			// Play Smoke Candle Attack
		birds6.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.05f);					// Play bird sound
		flame10.light.active = false;
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(birds, 0.05f);					// Play bird sound
		yield return new WaitForSeconds(5);			// Wait for the monster to fly away

		// Last Monster
		camScript.target = endPoint.transform;			// Move camera to last section
		yield return new WaitForSeconds(4);			// Wait for camera to reach last section
		camScript.target = smokeMonster3.transform;	// Monster camera target
		yield return new WaitForSeconds(3);			// Wait for camera to stop
		
		audio.PlayOneShot( smokeAppear );					// Play Smoke Appear sound
		StartCoroutine( monsterLightOn(smokeMonster3) );
		smokeMonster3.particleSystem.emissionRate = 250;	// Enable monster emission

		yield return new WaitForSeconds(0.25f);	// Wait so the birds do not overlap with the smoke sound
		yield return new WaitForSeconds(0.25f);
		birds7.particleSystem.Play();					// Play birds stream
		audio.PlayOneShot(birds, 0.2f);					// Play bird sound
		candle3.transform.FindChild("Candle Character").animation.Play("Candle Scare R");		// Candle Scare
		candle3.transform.FindChild("Candle Character").animation.PlayQueued("Candle Shake");	// Candle Shake
		
		candleFace3.renderer.material.mainTexture = scaredFaceTexture;	// Change candle face
		
		yield return new WaitForSeconds(3);			// Give player time to see the candle scare
		
		Monster3Charge = true;						// Start monster charge
		audio.PlayOneShot(smokeMove);					// Play Smoke Move
		yield return new WaitForSeconds(0.8f);		// Wait for monster to jump to the candle
		audio.PlayOneShot(smokeAttack);				// Play Smoke Candle Attack
		camShake();							// Shake camera
		yield return new WaitForSeconds(0.2f);
		camShake();
		yield return new WaitForSeconds(0.2f);
		camShake();
		
		// Reduce the candle until it blows out
		candle3.GetComponentInChildren(typeof(ParticleSystem)).particleSystem.emissionRate = 0;
		yield return new WaitForSeconds(0.1f);
		candle3.GetComponentInChildren(typeof(Light)).light.enabled = false;
		yield return new WaitForSeconds(1);
		
		smokeMonster3.particleSystem.emissionRate = 0;	// Set monster emission to 0
		StartCoroutine( monsterLightOff(smokeMonster3) );
		yield return new WaitForSeconds(0.5f);
		smokeMonster3.transform.active = false;		// Disable monster
		// The long pause leaves the scene dark before the candle relights.
		yield return new WaitForSeconds(3.5f);
		
		audio.PlayOneShot( candleIgnite, 0.4f );
		// 150 brings the candle's flame back.
		candle3.GetComponentInChildren(typeof(ParticleSystem)).particleSystem.emissionRate = 150;
		yield return new WaitForSeconds(0.1f);

		candle3.GetComponentInChildren(typeof(Light)).light.enabled = true;
		yield return new WaitForSeconds(1);

		
		// -- Story Bit --
			// -- Candles of light --
			StartCoroutine("changeText", "A lone candle still burns");		// adventure
			yield return new WaitForSeconds(3.5f);
			StartCoroutine("fadeText");
			yield return new WaitForSeconds(1.5f);
			
			StartCoroutine("changeText", "Now our adventure begins");		// adventure
			yield return new WaitForSeconds(3.5f);
			StartCoroutine("fadeText");
			yield return new WaitForSeconds(1.5f);
			
			StartCoroutine("changeText", "Find the lost candles");			// adventure
			yield return new WaitForSeconds(3.5f);
			StartCoroutine("fadeText");
			yield return new WaitForSeconds(1.5f);
			
			StartCoroutine("changeText", "Bring light back to the land");		// adventure
			yield return new WaitForSeconds(3.5f);
		// The saved flag is read as a string and only the exact value "True" counts. An absent key
		// reads as an empty string, so a fresh save always goes to the first level. The key must
		// match, character for character, the one the level writes when it is finished.
		if(PlayerPrefs.GetString("The Lonely Journey" + " - Finshed = ") == "True"){
			StartCoroutine( "loadLevel" );
		}else{
			StartCoroutine( "loadFirstLevel" );
		}
	}
	
	void Update () 
	{
		// Skipping uses the same saved flag as the end of Start, so both routes load the same
		// scene.
		if(!skipped && (Input.GetButtonDown("Jump") || Input.GetButton("Back"))){			// Load level if they press a button
			skipped = true;
			if(PlayerPrefs.GetString("The Lonely Journey" + " - Finshed = ") == "True"){
				StartCoroutine( "loadLevel" );						// Load Level
			}else{
				StartCoroutine( "loadFirstLevel" );						// Load Level
			}
		}
		
		
		// Monster charging on candle
		if(Monster1Charge == true)
		{
			smokeMonster1.position = Vector3.MoveTowards(smokeMonster1.position, chargeSpot1.position, Speed * Time.deltaTime);
		}
		
		if(Monster2Charge == true)
		{
			smokeMonster2.position = Vector3.MoveTowards(smokeMonster2.position, chargeSpot2.position, Speed * Time.deltaTime);
		}
		
		if(Monster3Charge == true)
		{
			smokeMonster3.position = Vector3.MoveTowards(smokeMonster3.position, chargeSpot3.position, Speed * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Range rises in whole steps from 0 to 5 over 6 waits of 0.05 s, about 0.3 s in all.
	/// </summary>
	IEnumerator monsterLightOn(Transform monster)
	{
		for(int i = 0; i < 6; i++)
		{
			yield return new WaitForSeconds( .05f );						// Time between each light increase
			monster.light.range = i;									// Monster light glow
		}
	}
	
	/// <summary>
	/// Range steps down from 6 to 1, so the light is left at range 1, not 0. Disabling the monster
	/// afterwards is what hides it.
	/// </summary>
	IEnumerator monsterLightOff(Transform monster)
	{
		for(int i = 6; i > 0; i--)
		{
			yield return new WaitForSeconds( .05f );						// Time between each light decrease
			monster.light.range = i;									// Monster light glow
		}
	}
	
	/// <summary>
	/// The camera's fade out runs during the 5 s wait. The audio is stopped just before the scene
	/// changes, so this object's sound does not cut off mid-fade.
	/// </summary>
	IEnumerator loadLevel()
	{
		MainCamera.SendMessage("fadeOut");
	
		yield return new WaitForSeconds( 5 ); 				// wait 5 seconds before loading level
		audio.Stop();
		Application.LoadLevel ( "World Map" ); 				// load world map
	}
	
	IEnumerator loadLevelFast() 
	{
		// A fade speed of 0.5 and a 1 s wait give a shorter exit than the 5 s routes.
		fadeScript.fadeSpeed = 0.5f;		
		MainCamera.SendMessage("fadeOut");
		
		yield return new WaitForSeconds( 1 ); 				// wait 1 second before loading level
		audio.Stop();
		Application.LoadLevel ( "World Map" ); 				// load world map
	}
	
	IEnumerator loadFirstLevel() 
	{
		MainCamera.SendMessage("fadeOut");
		
		yield return new WaitForSeconds( 5 ); 				// wait 5 seconds before loading level
		audio.Stop();
		Application.LoadLevel ( "The Lonely Journey" ); 				// load first level
	}
	
	void playAudio()
	{
		audio.Play();
	}
	
	void camShake()
	{
		MainCamera.animation.Play();
	}
	
	/// <summary>
	/// Only alpha changes, and the rest of the text colour is kept. Reading renderer.material gives
	/// this renderer its own material copy, so other objects sharing the material are not faded.
	/// </summary>
	void setTextAlpha(float alpha)
	{
		Color textColor = this.renderer.material.color;
		textColor.a = alpha;
		this.renderer.material.color = textColor;
	}
	
	/// <summary>
	/// Alpha rises from 0.05 to 1 in 20 steps of 0.05 s, about 1 s. These coroutines are started by
	/// name, so StopCoroutine with the same name can end them.
	/// </summary>
	IEnumerator changeText(string message)							// Creates the text
	{
		this.GetComponent<TextMesh>().text = message;				// Show text
		
		setTextAlpha(0.05f);		
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.1f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.15f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.2f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.25f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.3f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.35f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.4f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.45f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.5f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.55f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.6f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.65f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.7f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.75f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.8f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.85f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.9f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.95f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(1f);	
	}
	/// <summary>
	/// This mirrors changeText: 20 steps of 0.05 s from 0.95 down to 0. If it overlaps a
	/// changeText, both write alpha each step and the last write wins.
	/// </summary>
	IEnumerator fadeText()
	{
		setTextAlpha(0.95f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.9f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.85f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.8f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.75f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.7f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.65f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.6f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.55f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.5f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.45f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.4f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.35f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.3f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.25f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.2f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.15f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.1f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0.05f);	
		yield return new WaitForSeconds( 0.05f );	
		setTextAlpha(0);	
	}
}
