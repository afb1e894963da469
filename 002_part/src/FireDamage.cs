using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireDamage : MonoBehaviour
{ 
	// Determines how much damage the player will recieve when standing in
	// fire.
	
	public float playerDamage = 5f;
	public float playerDamageRate = 0.5f;
	public float burnTime = 1f;
	
	private GameObject player;
	private Player playerScript;
	private bool fireIsOn = false;
	private Transform smoke;

	/// <summary>
	/// The fire deals damage for burnTime seconds. It then stops taking hits and lets its particles
	/// run out before the object is destroyed.
	/// </summary>
	public virtual IEnumerator Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");	
		smoke = transform.FindChild("Smoke");
		
		yield return new WaitForSeconds(burnTime);
		
		// Disabling the trigger first ends the OnTriggerStay damage while the flames are still
		// fading out.
		transform.collider.enabled = false;
		
		if (transform.particleSystem)
		{
			transform.particleSystem.loop = false;
			transform.light.enabled = false;
			transform.audio.Stop();
			
			if (smoke != null)
				smoke.transform.particleSystem.loop = false;
		}
		
		// Allows for a delay before destroying the prefab in order to allow
		// particle effects to finish playing before destroying the prefab.
		yield return new WaitForSeconds(burnTime + 1);
		
		Destroy(gameObject);
	}
	
	// If something stays inside the collider...
	public virtual void OnTriggerStay(Collider hit)
	{
		// ...if it's the player and the player isn't already burning...
		if (hit.gameObject.name == "Player" && !fireIsOn && playerScript.CanDamage)
			StartCoroutine(damagePlayer());
	}
	
	// Damages the player after a delay. Prevents instant kills and instead
	// gives the player time to escape.
	public virtual IEnumerator damagePlayer()
	{
		// fireIsOn blocks a new hit until playerDamageRate seconds pass. With the defaults this is
		// 5 damage every 0.5 s.
		fireIsOn = true;
		playerScript.DamageAmount(playerDamage, false);
		yield return new WaitForSeconds(playerDamageRate);
		fireIsOn = false;
	}
}
