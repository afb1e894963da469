/*
 * Scripted boss intro: when an object named "Player" enters this trigger, Update starts
 * beginSequence once, and the coroutine runs the whole scare as a timed chain of yields. Until
 * scram or charge is set, Update bobs the monster on a sine wave around its starting height; after
 * that it moves it toward DestinationSpot. The coroutine locks the player, points the camera at
 * Spot2, reveals the body, and, if chargeMove is on, releases and throws the nearby tagged physics
 * objects while the hands' lightning strikes Spot1 and Spot2. It then sets scram and turns the
 * body, gives control and camera back, and refreezes the objects after physicsTimer seconds. Start
 * must run first because every other method relies on the references it caches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SmokeMonsterIntro : MonoBehaviour
{
	public float Speed;
	
	/// <summary>
	/// Only tagged objects strictly closer than this to the monster's current position are released
	/// and thrown.
	/// </summary>
	public int ObjectDistance = 10;
	
	/// <summary>
	/// Seconds the thrown objects keep gravity after the player regains control, before they are
	/// frozen where they landed.
	/// </summary>
	public float physicsTimer = 8;
	
	//--Sounds
	public AudioSource monsterSound;
	public AudioSource runawaySound;
	public AudioSource debrisSound;
	
	public AudioClip smokeAppear;
	
	//--Destroy stuff
	public GameObject Debris;
	
	//--Move tricks
	public bool chargeMove = true;
	/// <summary>
	/// Set by the trigger and never cleared, so Update sees it on every later frame.
	/// </summary>
	bool destroyStuff;
	/// <summary>
	/// Keeps Update from starting a second sequence while destroyStuff stays true.
	/// </summary>
	bool sequenceStarted;
	
	//--Character manipulation booleans
	bool scram;
	/// <summary>
	/// Either scram or charge switches Update from bobbing to MoveTowards.
	/// </summary>
	bool charge;
	
	//--Important
	GameObject player;
	Camera MainCamera;
	
	//--Objects to add physics to
	public GameObject[] brickWithPhysics;
	
	//--Object locations 
	Vector3 monsterOriginalPos;
	
	//--Attributes for bobbing up/down
	float bobSpeed = 1.0f;
	/// <summary>
	/// With these values y swings ±0.5 around the starting height, one cycle about every 6.28
	/// seconds.
	/// </summary>
	float amplitude = 0.5f;
	
	//--Character attributes
	public Transform body;
	GameObject face;
	public Component[] bodyParticles;
	public Component[] bodyLights;
	public Component[] bodyLineRender;
	
	/// <summary>
	/// Found as children in Start, then detached so the monster's own motion does not drag them.
	/// </summary>
	Transform DestinationSpot, Spot1, Spot2;
	
	public Transform rightHand, leftHand;
	public Lightning rightHandLine, leftHandLine;
	
	//--Scripts
	Player playerScript;
	CameraShake shakeScript;
	CameraAttributes camScript;
	float dist;
	
	GameObject go;
	Transform flame;
	/// <summary>
	/// Looked up by name and tested before each use, so the sequence still runs if it is absent.
	/// </summary>
	GameObject candleFake;
	
	//--Snag a bunch of things
	public void Start()
	{
		//--Main players
		player = GameObject.Find("Player");
		// Relies on the named and tagged objects and children existing; a missing one fails at its
		// first use here.
		playerScript = player.GetComponent("Player") as Player;
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		camScript = MainCamera.GetComponent("CameraAttributes") as CameraAttributes;
		shakeScript = MainCamera.GetComponent("CameraShake") as CameraShake;
		
		//--Grab all objects to add weight to
		brickWithPhysics = GameObject.FindGameObjectsWithTag("ObjectPhysics");
		
		//--Character stuff
		body = transform.FindChild("Body");
		bodyParticles = body.GetComponentsInChildren(typeof(ParticleSystem));
		bodyLights = body.GetComponentsInChildren(typeof(Light));
		bodyLineRender = body.GetComponentsInChildren(typeof(LineRenderer));
		
		DestinationSpot = transform.FindChild("Destination");
		
		candleFake = GameObject.Find("Candle End Game (Fake)");
		
		Spot1 = transform.FindChild("Spot 1");
		Spot2 = transform.FindChild("Spot 2");
		
		//--Monster attributes
		monsterOriginalPos = transform.position;
		
		//--Unparent spots
		DestinationSpot.parent = null;
		Spot1.parent = null;
		Spot2.parent = null;
		
		//--Lightning for hands
		rightHandLine = rightHand.transform.GetComponent("Lightning") as Lightning;
		leftHandLine = leftHand.transform.GetComponent("Lightning") as Lightning;
	}
	
	//--General logic for going through stuff
	public void Update()
	{	
		if(destroyStuff == true)
		{	
			// StartCoroutine runs beginSequence up to its first yield at once, and its first line
			// sets this flag, so only one sequence ever starts.
			if(sequenceStarted == false)
				StartCoroutine(beginSequence());
		}
		
		if(scram == false && charge == false)
		{
			// Uses Time.time, so the bob phase depends on time since startup, not on when this
			// object appeared.
			float newY = amplitude * Mathf.Sin(bobSpeed*Time.time)+monsterOriginalPos.y;
			Vector3 temp = transform.position;
			temp.y = newY;
			transform.position = temp;
		}
		
		else
		{
			// MoveTowards never overshoots; at Speed 5 and 60 fps the step is about 0.083 units
			// per frame.
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed * Time.deltaTime);
		}
	}
	
	//--Player went through boss
	public void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.name == "Player")
		{
			destroyStuff = true;
		}
	}

	public IEnumerator beginSequence()
	{
		sequenceStarted = true;
		
		playerScript.GameOver = true;
		playerScript.CanDamage = false;
		playerScript.CanJump = false;
		
		yield return new WaitForSeconds(0.5f);
		
		//--Camera
		camScript.smoothTime = camScript.smoothTime * 3;
		camScript.target = Spot2.transform;
		
		yield return new WaitForSeconds(0.5f);
		
		//--Turn on particles
		for(int i = 0, max = bodyParticles.Length; i < max; i++)
			((ParticleSystem)bodyParticles[i]).Play();
		
		// The spots stay dark until the lightning strikes them.
		Spot1.particleSystem.Stop();
		Spot2.particleSystem.Stop();
		
		//--Turn on lights
		for(int i = 0, max = bodyLights.Length; i < max; i++)
			((Light)bodyLights[i]).enabled = true;
		
		Spot1.light.enabled = false;
		Spot2.light.enabled = false;
		
		//--Render body peicemeal
		for(int i = 0, max = bodyLineRender.Length; i < max; i++)
		{
			((LineRenderer)bodyLineRender[i]).enabled = true;
			yield return new WaitForSeconds(0.1f);
		}
		
		audio.PlayOneShot(smokeAppear);
		
		yield return new WaitForSeconds(0.5f);
		
		playerScript.CandleHit.Play();
		playerScript.DamageParticleSystem.Play();
		player.transform.FindChild("Candle Character").animation.Play("Candle Scare R");
		playerScript.candleScared = true;
		
		// When false, the sequence skips straight to the power-down and retreat.
		if(chargeMove == true)
		{
			//--Death animation
			yield return new WaitForSeconds(1);
			body.animation["Water Boss Death"].speed = 2;
			body.animation.Play("Water Boss Death");
		
			//--Sound
			monsterSound.Play();
		
			//--Rumble for animation
			MainCamera.transform.animation.Play();
			
			//--Turn gravity on
			for(int i=0, max = brickWithPhysics.Length; i < max; ++i)
			{	
				// Distance is measured from the monster's current, bobbing position.
				dist = (transform.position - brickWithPhysics[i].transform.position).magnitude;
				if(dist >= ObjectDistance)
	  				continue;
	
				// Only makes nearby objects non-kinematic; gravity is switched on for all tagged
				// objects later.
				brickWithPhysics[i].rigidbody.isKinematic = false;
				
			}
				
			//--Lightning moves
			yield return new WaitForSeconds(0.25f);
			rightHandLine.targetObject = Spot1.gameObject;
			Spot1.particleSystem.Play();
			Spot1.light.enabled = true;
			
			yield return new WaitForSeconds(0.25f);
			leftHandLine.targetObject = Spot2.gameObject;
			Spot2.particleSystem.Play();
			Spot2.light.enabled = true;
			MainCamera.transform.animation.Play();
			
			//--Attack animation
			yield return new WaitForSeconds(1);
			MainCamera.transform.animation.Play();
			body.animation["Water Boss Attack Left"].speed = 0.8f;
			// CrossFade blends over 0.3 s instead of cutting from the death animation.
			body.animation.CrossFade("Water Boss Attack Left",0.3f);
			
			//--Sound
			yield return new WaitForSeconds(0.1f);
			debrisSound.Play();
			
			//--Character is totally trapped
			playerScript.trapVelocity.x = -12;
			playerScript.trapVelocity.y = 10;
			
			//--Throw objects
			for(int i=0, max = brickWithPhysics.Length; i < max; ++i)
			{	
				// The same distance filter is run again, so the set thrown matches the set
				// released unless positions changed meanwhile.
				dist = (transform.position - brickWithPhysics[i].transform.position).magnitude;
				if(dist >= ObjectDistance)
	  				continue;
				
				Vector3 velocity = brickWithPhysics[i].rigidbody.velocity;
				velocity.y = Random.Range(1,1.2f);
				// Integer overload with an exclusive max, so x is -1 or 0; y lies in 1 to 1.2 and
				// z in -0.5 to 0.
				velocity.x = Random.Range(-1,1);
				velocity.z = Random.Range(0, -.5f);
				brickWithPhysics[i].rigidbody.velocity = velocity;
				
				brickWithPhysics[i].transform.rotation = Quaternion.EulerAngles(Random.Range(0, 360), Random.Range(0,360), Random.Range(0,360));
			}
			
			MainCamera.transform.animation.Play();
			
			//--Fake Candle
			if(candleFake)
			{
				//--Turn gravity on
				candleFake.rigidbody.isKinematic = false;
				candleFake.rigidbody.useGravity = true;
				
				Vector3 fakeVelocity = candleFake.rigidbody.velocity;
				fakeVelocity.y = Random.Range(1,1.2f);
				candleFake.rigidbody.velocity = fakeVelocity;
			}
		}
		
		MainCamera.transform.animation.Play();
		
		yield return new WaitForSeconds(0.25f);
		MainCamera.transform.animation.Play();
		
		//--Lightning dies
		leftHandLine.transform.active = false;
		rightHandLine.transform.active = false;
		Spot1.particleSystem.Stop();
		Spot2.particleSystem.Stop();
		Spot1.light.enabled = false;
		Spot2.light.enabled = false;
		
		yield return new WaitForSeconds(1);
		MainCamera.transform.animation.Play();
		
		// From the next frame Update stops bobbing and moves toward DestinationSpot.
		scram = true;
		
		body.animation.CrossFade("Water Boss Power Down",2);
		
		runawaySound.Play();
		
		// Waits for the whole turn to finish before moving the camera back.
		yield return StartCoroutine(rotate(-25));
		
		//--Camera
		camScript.target = player.transform;
		yield return new WaitForSeconds(1);
		camScript.smoothTime = camScript.smoothTime / 3;
		
		playerScript.GameOver = false;
		playerScript.CanDamage = true;
		playerScript.CanJump = true;
				
		//--Turn off gravity
		if(chargeMove == true)
		{
			// Applies to every tagged object, but only those made non-kinematic earlier actually
			// fall.
			for(int i = 0, max = brickWithPhysics.Length; i < max; ++i)
	        	brickWithPhysics[i].rigidbody.useGravity = true;
		
			yield return new WaitForSeconds(physicsTimer);
		
			for(int i = 0, max = brickWithPhysics.Length; i < max; ++i)
			if(brickWithPhysics[i].gameObject != null)
			{
				brickWithPhysics[i].rigidbody.useGravity = false;
				brickWithPhysics[i].rigidbody.isKinematic = true;
			}
		
			if(candleFake)
			{
				candleFake.rigidbody.isKinematic = true;
				candleFake.rigidbody.useGravity = false;
			}
		}
		
		// Clears the scared state only after the debris is frozen again, or at once when
		// chargeMove is off.
		playerScript.candleScared = false;
		body.audio.Stop();
	}
	
	 //---Turn the body around
    public IEnumerator rotate(int rotateDirection)
   {
        // i rises by 0.75 per second, so the loop lasts about 1.33 s; each frame turns by
        // rotateDirection*4 degrees per second, so -25 gives roughly -133 degrees in total.
        float i = 0.0f;
        float rate = 0.75f;
        while (i < 1.0f)
        {   
            i += Time.deltaTime * rate;
            transform.eulerAngles += new Vector3(0, rotateDirection, 0)*4*Time.deltaTime;
            yield return null;
        }
   }
}
