/*
 * While the player stands on this piece, it makes the player's trap velocity match the x speed of
 * the root's rigidbody, which carries the player along.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RiverBarrelVelocity : MonoBehaviour
{
	private GameObject player;

	private Player playerScript;

	private float RiverSpeed;

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.name == "Player")
		{
			// Adds 0.15 in the direction of travel: 2 becomes 2.15 and -2 becomes -2.15; a speed
			// of exactly 0 becomes -0.15.
			if (transform.parent.root.rigidbody.velocity.x > 0)
			{
				playerScript.trapVelocity.x = transform.parent.root.rigidbody.velocity.x + 0.15f;
			}
			else
			{
				playerScript.trapVelocity.x = transform.parent.root.rigidbody.velocity.x - 0.15f;
			}
		}
	}

	public virtual void Main()
	{
	}
}
