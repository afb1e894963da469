/*
 * Runs a repeating storm cycle on this object's particle system: lightning and thunder, a rain
 * ramp-up, a hold, a ramp-down and a pause. It damages the player standing inside while the rain
 * is heavy enough. Start zeroes the emission rate and keeps the original rate as the ramp target.
 * Update starts a new cycle whenever the particles have stopped.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RainZone : MonoBehaviour
{
	private int damageAmount;

	private float damageRate;

	public float rainOnTime;

	public float rainOffTime;

	public AudioSource rain;

	public AudioSource thunder;

	private bool dealtDamage;

	private bool playerInTrigger;

	private GameObject player;

	private Player playerScript;

	private ParticleSystem meltPS;

	private Transform fog;

	private Transform lightning;

	private bool rainStarted;

	private bool rainNow;

	private int rainEmissionOrig;

	public RainZone()
	{
		damageAmount = 50;
		damageRate = 1;
		rainOnTime = 5;
		rainOffTime = 5;
	}

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		meltPS = playerScript.MeltParticleSystem;
		fog = transform.FindChild("Fog");
		lightning = transform.FindChild("Lightning");
		// The configured rate is kept as the peak, and emission starts at zero so the first cycle
		// ramps up from nothing.
		rainEmissionOrig = (int)transform.particleSystem.emissionRate;
		transform.particleSystem.emissionRate = 0;
	}

	public virtual void Update()
	{
		// rainStarted is cleared before the rainOffTime wait, but the particles keep playing until
		// Stop. This blocks a restart until the off period has passed.
		if (!rainStarted && !transform.particleSystem.isPlaying)
		{
			StartCoroutine(startRaining());
		}
	}

	public virtual System.Collections.IEnumerator startRaining()
	{
		// Set before any yield so Update does not start a second cycle on the next frame.
		rainStarted = true;
		thunder.Play();
		lightning.light.active = true;
		yield return new WaitForSeconds(0.1f);
		lightning.light.active = false;
		yield return new WaitForSeconds(0.1f);
		lightning.light.active = true;
		yield return new WaitForSeconds(0.1f);
		lightning.light.active = false;
		yield return new WaitForSeconds(0.1f);
		lightning.light.active = true;
		yield return new WaitForSeconds(0.1f);
		lightning.light.active = false;
		yield return new WaitForSeconds(2);
		rainNow = true;
		rain.Play();
		transform.particleSystem.Play();
		// Emission rises by 100 and volume by 0.025 every 0.05 s; an original rate of 1000 takes
		// 10 steps, 0.5 s, with volume up 0.25.
		while (transform.particleSystem.emissionRate < rainEmissionOrig)
		{
			transform.particleSystem.emissionRate = transform.particleSystem.emissionRate + 100;
			rain.volume = rain.volume + 0.025f;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(rainOnTime);
		while (transform.particleSystem.emissionRate > 0)
		{
			transform.particleSystem.emissionRate = transform.particleSystem.emissionRate - 100;
			rain.volume = rain.volume - 0.025f;
			yield return new WaitForSeconds(0.05f);
		}
		rainStarted = false;
		rainNow = false;
		yield return new WaitForSeconds(rainOffTime);
		transform.particleSystem.Stop();
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		if ((hit.gameObject == player) && rainStarted && rainNow)
		{
			StartCoroutine(damage());
		}
	}

	public virtual System.Collections.IEnumerator damage()
	{
		// Damage applies only above a third of the peak rate, using integer division, so it stops
		// early in the ramp-down. dealtDamage limits hits to one per damageRate seconds, even
		// though OnTriggerStay starts this every physics step.
		if (!playerScript.bIsDead && transform.particleSystem.emissionRate > (rainEmissionOrig / 3) && !dealtDamage)
		{
			dealtDamage = true;
			playerScript.DamageAmount(damageAmount, false);
			yield return new WaitForSeconds(damageRate);
			dealtDamage = false;
		}
	}

	public virtual void Main()
	{
	}
}
