/*
 * Sets the x velocity of barrel objects with the listed names to riverSpeed when they enter this
 * trigger, leaving their y and z velocity unchanged.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RiverVelocity : MonoBehaviour
{
	public float riverSpeed = 0f;

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only these exact names are affected, so other barrel variants or renamed clones pass
		// through without a speed change.
		if (((((other.name == "Barrel River(Clone)") || (other.name == "Barrel River")) || (other.name == "Barrel River Explode(Clone)")) || (other.name == "Barrel River SLOW(Clone)")) || (other.name == "Barrel River Explode CREDITS"))
		{
			Vector3 vel = other.transform.rigidbody.velocity;
			vel.x = riverSpeed;
			other.transform.rigidbody.velocity = vel;
		}
	}

	public virtual void Main()
	{
	}
}
