/*
 * Hides its own renderer and marks a shelter area. While the player is inside, the player cannot
 * be damaged. Spawned rain clones inside have their particles stopped.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RainSafeZone : MonoBehaviour
{
	private GameObject player;

	private Player playerScript;

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		transform.renderer.enabled = false;
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		if (hit.gameObject == player)
		{
			playerScript.CanDamage = false;
		}
		// Matched by name because the rain objects are spawned clones, not fixed references.
		if (hit.gameObject.name == "Rain Collision(Clone)")
		{
			hit.particleSystem.Stop();
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.gameObject == player)
		{
			// Damage is allowed again only when the player leaves; the flag is not restored in any
			// other way.
			playerScript.CanDamage = true;
		}
	}

	public virtual void Main()
	{
	}
}
