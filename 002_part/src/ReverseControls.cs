/*
 * Poisons and damages the player on contact while the player can be damaged, and attaches a hit
 * effect that follows the player.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ReverseControls : MonoBehaviour
{
	public int damageAmount;

	public GameObject hitEffect;

	private GameObject player;

	private Player playerScript;

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if ((hit.name == "Player") && playerScript.CanDamage)
		{
			GameObject particle = (GameObject)UnityEngine.Object.Instantiate(hitEffect, hit.transform.position, hitEffect.transform.rotation);
			// Parenting the effect to the player makes it move with the player instead of staying
			// where the hit happened.
			particle.transform.parent = hit.transform;
			playerScript.poisoned = true;
			// Both effects are skipped while CanDamage is false, for example inside a
			// RainSafeZone.
			playerScript.DamageAmount(damageAmount, false);
		}
	}

	public virtual void Main()
	{
	}
}
