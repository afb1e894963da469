/*
 * Runs a one-time scripted scare once an object named "Player" enters this monster's trigger. The
 * coroutine freezes the player, points the camera at the monster and fades in its light and smoke.
 * With chargeMove on, it also shakes the camera, frees nearby tagged bricks, fires a shout object
 * and charges, then flies off and hands control back. Update bobs the monster until the coroutine
 * sets charge or scram. Start must run first, since it caches the player, camera scripts, bricks
 * and spots.
 */
using UnityEngine;
using System.Collections;

public class SmokeMonsterFight1 : MonoBehaviour 
{
	public float Speed = 0.0f;
	public GameObject shout = null;
	public float shoutSpeed = 0.0f;
	public int ObjectDistance = 10;
	public float physicsTimer = 8.0f;
	public AudioSource monsterSound;
	public AudioSource runawaySound;
	public AudioSource debrisSound;
	public AudioSource timeUpSound;
	public AudioClip smokeAppear;

	private Transform DestinationSpot;
	private Transform chargeSpot;
	private bool destroyStuff = false;
	private bool sequenceStarted = false;
	private bool scram = false;
	private bool charge = false;
	public bool chargeMove = true;
	private GameObject player = null;
	private Camera MainCamera = null;
	private GameObject[] brickWithPhysics;
	private Vector3 monsterOriginalPos;
	private float bobSpeed = 1;
	private float amplitude = 0.5f;

	// Script Variables
	private Player playerScript;
	private CameraShake shakeScript;
	private CameraAttributes camScript;
	
	public void Start () 
	{
		player = GameObject.Find("Player");
		playerScript =  (Player) player.GetComponent("Player");
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		camScript = (CameraAttributes) MainCamera.GetComponent("CameraAttributes");
		shakeScript = (CameraShake) MainCamera.GetComponent("CameraShake");
		brickWithPhysics = GameObject.FindGameObjectsWithTag("ObjectPhysics");
		DestinationSpot = transform.FindChild("Destination");
		chargeSpot = transform.FindChild("Charge Spot");
		monsterOriginalPos = transform.position;
		
		// Unparenting the two marker children keeps them fixed in world space, so the monster
		// moving toward them doesn't drag them along.
		DestinationSpot.parent = null;
		chargeSpot.parent = null;
		particleSystem.emissionRate = 0.0f;
	}
	
	/// <summary>
	/// When charge is true and scram is false, both MoveTowards calls run each frame: toward the
	/// destination at Speed, then toward the charge spot at twice Speed.
	/// </summary>
	public void Update () 
	{
		// starts the game Sequence
		if (destroyStuff == true && sequenceStarted == false)
			StartCoroutine(beginSequence());
			
		// Bob up and down until the monster charges or runs away
		if (scram == false && charge == false)
		{
			// With amplitude 0.5 and bobSpeed 1, y swings between 0.5 below and 0.5 above the
			// starting height, one cycle about every 6.28 seconds.
			float yPos = amplitude * Mathf.Sin(bobSpeed * Time.time) + monsterOriginalPos.y;
			transform.position = new Vector3 (transform.position.x, yPos, transform.position.z);
		}

		else 
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed * Time.deltaTime);
			
		
		// chase the player
		if (chargeMove == true && charge == true && scram == false)
		transform.position = Vector3.MoveTowards(transform.position, chargeSpot.position, (Speed * 2) * Time.deltaTime);
	}
	
	public void OnTriggerEnter (Collider hit)
	{
		// This only sets a flag; Update starts the coroutine on a later frame.
		if (hit.gameObject.name == "Player")
			destroyStuff = true;
    }

    public IEnumerator beginSequence()
	{
		// Set first because destroyStuff stays true, so Update would otherwise start the coroutine
		// again every frame.
		sequenceStarted = true;
		playerScript.GameOver = true;
		playerScript.CanDamage = false;
		camScript.target = transform;
		yield return new WaitForSeconds(1.0f);

		// The light range steps through 0 to 5, one step per 0.05 seconds, ending at 5.
		for (int i = 0; i < 6; i++)
		{
			yield return new WaitForSeconds(0.05f);
			light.range = i;
		}
		particleSystem.emissionRate = 25;
		audio.PlayOneShot(smokeAppear);
				
		yield return new WaitForSeconds(0.5f);
		player.transform.FindChild("Candle Character").animation.Play("Candle Scare R");
		
		if (chargeMove == true)
		{
			yield return new WaitForSeconds(2.0f);
			monsterSound.Play();
			shakeScript.Shake();
			
			for (int i =0; i < brickWithPhysics.Length; i++)
			{
				float dist = (transform.position - brickWithPhysics[i].transform.position).magnitude;
				// Bricks within ObjectDistance are made non-kinematic with gravity off, so they
				// float loose until gravity returns later.
				if (dist < ObjectDistance)
				{
					brickWithPhysics[i].rigidbody.useGravity = false;
					brickWithPhysics[i].rigidbody.isKinematic = false;
				}
			}
			
			yield return new WaitForSeconds(1.0f);
			GameObject shoutClone = (GameObject) Instantiate(shout, new Vector3(transform.position.x, transform.position.y + 2, 
				    transform.position.z), transform.rotation);
			// Only the x component is replaced; y and z keep whatever the spawned rigidbody had.
			Vector3 shoutVelocity = shoutClone.rigidbody.velocity;
			shoutVelocity.x = shoutSpeed;
			shoutClone.rigidbody.velocity = shoutVelocity;
			// From here Update stops bobbing and moves the monster toward both spots.
			charge = true;
			debrisSound.Play();

			yield return new WaitForSeconds(1.0f);
			Destroy(shoutClone);
		}
		yield return new WaitForSeconds(0.5f);
		// Once scram is set, the charge movement stops and only travel toward the destination spot
		// remains.
		scram = true;
		runawaySound.Play();
		
		yield return new WaitForSeconds(2.0f);
		camScript.target = player.transform;
		playerScript.GameOver = false;
		playerScript.CanDamage = true;
		
		// initiate physics
		if (chargeMove == true)
		{
			timeUpSound.Play();
			yield return new WaitForSeconds(3.0f);
			for (int i =0; i < brickWithPhysics.Length; i++)
			{
				// Every tagged brick gets gravity, but the ones left kinematic earlier still don't
				// fall.
				brickWithPhysics[i].rigidbody.useGravity = true;
			}
			
			// After physicsTimer seconds, bricks are frozen where they landed by making them
			// kinematic again.
			yield return new WaitForSeconds(physicsTimer);
			for (int i =0; i < brickWithPhysics.Length; i++)
			{
				if (brickWithPhysics[i].gameObject != null)
				{
					brickWithPhysics[i].rigidbody.useGravity = false;
					brickWithPhysics[i].rigidbody.isKinematic = true;
				}
			}
		}
	}
}
