using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles a spout: 1.5 seconds of warning particles, TimeOn seconds of damage, then TimeOff seconds
/// off. With TimeOff at 0 it follows activateObject.activate instead.
/// </summary>
public class WaterSpoutTrap : MonoBehaviour {
	
	public float TimeOn = 1; //How long the trap stays on
	public float TimeOff = 1; //How long the trap stays off
	public int damage; //Damage the spout deals
	public float playerDamageRate = 0.5f; //How often the player takes damage
	public bool activate = true; //Can be activated/deactivated
	
	
	private int particleEmissionOriginal;
	/// <summary>
	/// Starts true, so the first Update begins a cycle when TimeOff is above 0.
	/// </summary>
	private bool waterOff = true;
	private GameObject player;
	private bool waterIsOn;
	private Transform water;
	private float audioVolumeOriginal;
	
	//Get Player Script
	private Player playerScript;
	//Get Activate Variable
	private activateObject activateScript;
	
	
	// Use this for initialization
	public virtual void Start () {
	
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;

		activateScript = transform.GetComponent(typeof(activateObject)) as activateObject;
		
		particleEmissionOriginal = (int)transform.particleSystem.emissionRate;
		
		water = transform.FindChild("Water Start Particle");
		
		audioVolumeOriginal = audio.volume;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// waterOff is cleared at the start of TurnWaterOn and set again only at its end, so only
		// one cycle runs at a time.
		if (TimeOff > 0 && waterOff) StartCoroutine(TurnWaterOn());
		
		else if (TimeOff == 0) {
			// Acts only when the state changes; the start particle's rate of 0 or 8 serves as the
			// on/off marker.
			if (activateScript.activate == false && water.particleSystem.emissionRate > 0) {
				water.particleSystem.emissionRate = 0;
				transform.collider.enabled = false;
				particleSystem.emissionRate = 0;
			}
			if (activateScript.activate && water.particleSystem.emissionRate == 0) {
				water.particleSystem.emissionRate = 8;
				transform.collider.enabled = true;
				particleSystem.emissionRate = particleEmissionOriginal;
			}
		}
	}
	
	//How the water spout works
	public virtual IEnumerator TurnWaterOn (){
		waterOff = false;
		
		water.particleSystem.emissionRate = 8;
		// Warning phase: particles show but the collider stays off, so no damage for 1.5 seconds.
		yield return new WaitForSeconds(1.5f);
		
		audio.volume = audioVolumeOriginal;
		transform.collider.enabled = true;
		
		particleSystem.emissionRate = particleEmissionOriginal;
		
		yield return new WaitForSeconds(TimeOn);
		
		
		
		water.particleSystem.emissionRate = 0;
		transform.collider.enabled = false;
		particleSystem.emissionRate = 0;
		
		yield return new WaitForSeconds(0.15f);
		audio.volume = 0;
		
		// One full period with TimeOn 1 and TimeOff 1 is 1.5 + 1 + 0.15 + 1 = 3.65 seconds.
		yield return new WaitForSeconds(TimeOff);
		
		waterOff = true;
			
	}
	
	
		//Water damages player
		public virtual void OnTriggerStay(Collider hit){
			
			// waterIsOn throttles damage to one hit per playerDamageRate seconds while the player
			// stays inside.
			if(hit.gameObject.name == "Player" && !waterIsOn && playerScript.CanDamage){
				StartCoroutine(this.damagePlayer());
			}
		}
		
		public virtual IEnumerator damagePlayer(){
			waterIsOn = true;
		playerScript.DamageAmount(damage, false);
			yield return new WaitForSeconds(playerDamageRate);
			waterIsOn = false;
		}
	
	//Toggles Scripted Event ON
	public virtual void activateYes (){
		activateScript.activate = true;
		// Each activation picks a new pitch between 0.8 and 1.1.
		audio.pitch = Random.Range(0.8f, 1.1f);
		audio.volume = audioVolumeOriginal;
	}
	
	//Toggles Scripted Event OFF
	public virtual void activateNo (){
		activateScript.activate = false;
		audio.volume = 0;
	}
}
