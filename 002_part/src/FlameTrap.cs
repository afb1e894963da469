using UnityEngine;
using System.Collections;

public class FlameTrap : MonoBehaviour {

	//Public
	public float TimeOn = 1;
	public float TimeOff = 1;
	public int damage;
	public float playerDamageRate = 0.5f;

	//Private
	private bool activate;
	private int particleEmissionOriginal;
	private bool flameOn;
	private bool fireCycleOn;
	private GameObject player;
	private bool fireIsOn;
	private Transform smoke;
	private Transform flameLight;
	private float audioVolumeOriginal;
	private Player playerScript;
	private activateObject activateScript;

	void Start () {

		//Get Components
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		activateScript = (activateObject)transform.GetComponent(typeof(activateObject));

		//Save the original states
		particleEmissionOriginal = (int)transform.particleSystem.emissionRate;
		smoke = transform.FindChild("Flame Start Particle");
		flameLight = transform.FindChild ("Light");
		audioVolumeOriginal = audio.volume;
	}
	
	void Update () {
		// fireCycleOn stays true for the whole cycle, also when the trap is switched off and on
		// during it, so only one TurnFireOn runs at a time. A TimeOff of 0 never starts a cycle.
		if (flameOn == false && fireCycleOn == false && activateScript.activate == true && TimeOff != 0) {
			StartCoroutine (TurnFireOn());
		} else if (activateScript.activate == false ){
			//Turn fire and it's particles and lighting off
			flameOn = false;
			// While deactivated, this runs every frame and keeps the light, smoke, collider and
			// flames off.
			flameLight.light.enabled = false;
			smoke.particleSystem.emissionRate = 0;
			transform.collider.enabled = false;
			particleSystem.emissionRate = 0;
		}
		
	}

	//Runs one on/off cycle of the fire
	IEnumerator TurnFireOn() {
		// One cycle is 0.5s of warning smoke, TimeOn of burning, a 0.15s light fade, then TimeOff.
		// With both at 1, that is 2.65 seconds.
		flameOn = true;
		fireCycleOn = true;
		smoke.particleSystem.emissionRate = 8;
		yield return new WaitForSeconds (.5f);
		//Play audio
		audio.volume = audioVolumeOriginal;
		transform.collider.enabled = true;
		particleSystem.emissionRate = particleEmissionOriginal;
		flameLight.light.enabled = true;
		yield return new WaitForSeconds (TimeOn);
		smoke.particleSystem.emissionRate = 0;
		transform.collider.enabled = false;
		particleSystem.emissionRate = 0;
		yield return new WaitForSeconds (.15f);
		flameLight.light.enabled = false;
		audio.volume = 0;
		yield return new WaitForSeconds (TimeOff);
		flameOn = false;
		fireCycleOn = false;
	}
	
	//While the player stays in the trigger bounds, damage them
	void OnTriggerStay (Collider hit) {
		// fireIsOn limits damage to one hit per playerDamageRate. At 0.5 a player standing in the
		// flames is hit at most twice a second.
		if (hit.gameObject.name == "Player" && fireIsOn == false && playerScript.CanDamage == true) {
			StartCoroutine ( damagePlayer ());
		}	
	}
	
	IEnumerator damagePlayer () {
		fireIsOn = true;
		playerScript.DamageAmount (damage, false);
		yield return new WaitForSeconds (playerDamageRate);
		fireIsOn = false;
	}

	public virtual void activateYes () {
		activateScript.activate = true;
		// The pitch is picked again on each activation, between 0.8 and 1.1.
		audio.pitch = Random.Range (0.8f, 1.1f);
		audio.volume = audioVolumeOriginal;
	}

	public virtual void activateNo () {
		activateScript.activate = false;
		audio.volume = 0;
	}

}
