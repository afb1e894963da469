/*
 * Damages the player by damageAmount each time the player object enters this trigger.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RainDamageJS : MonoBehaviour
{
	public int damageAmount;

	private bool dealtDamage = false;

	private GameObject player;

	private Player playerScript;

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if ((hit.gameObject == player) && !dealtDamage)
		{
			dealtDamage = true;
			// dealtDamage is cleared again straight after the call, so every separate entry deals
			// damage.
			playerScript.DamageAmount(damageAmount, false);
			dealtDamage = false;
		}
	}

	public virtual void Main()
	{
	}
}
