/*
 * Moves this cloud back and forth between two world points, and repeatedly drops a rain object
 * (bgo) toward rainDestination. When bgo arrives, the Pause coroutine disables its collider,
 * waits, and pulses the cloud's colour and scale. It then plays a randomised sound and puts bgo
 * back just under the cloud. Updates run only while the object is visible.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Rain : MonoBehaviour
{
	public Vector3 rainDestination;

	public Transform Cloud;

	public Transform bgo;

	public float rainSpeed = 0f;

	public float pause = 0f;

	private bool Switch = false;

	public ParticleSystem raindrops;

	public Transform cloudDestination;

	public Transform cloudOrigin;

	public float cloudSpeed = 0f;

	private Color cloudOriginalColor;

	public virtual void OnBecameVisible()
	{
		enabled = true;
	}

	public virtual void OnBecameInvisible()
	{
		enabled = false;
	}

	public virtual void Start()
	{
		cloudOriginalColor = Cloud.renderer.material.color;
	}

	public virtual void FixedUpdate()
	{
		// Detaching the end points each step keeps them fixed in the world, so they do not travel
		// with the cloud when it is their parent.
		cloudOrigin.parent = null;
		cloudDestination.parent = null;
		if (transform.position == cloudDestination.position)
		{
			Switch = true;
		}
		if (transform.position == cloudOrigin.position)
		{
			Switch = false;
		}
		// Switch flips only on an exact arrival, so the cloud ping-pongs; each fixed step moves it
		// cloudSpeed/100 units.
		if (Switch)
		{
			transform.position = Vector3.MoveTowards(transform.position, cloudOrigin.position, cloudSpeed / 100);
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, cloudDestination.position, cloudSpeed / 100);
		}
		// Pause disables the collider at once, so this condition is false on later steps and only
		// one coroutine starts per arrival.
		if (bgo.localPosition == rainDestination && bgo.collider.enabled)
		{
			StartCoroutine(Pause());
		}
		bgo.localPosition = Vector3.MoveTowards(bgo.localPosition, rainDestination, rainSpeed / 100);
	}

	public virtual System.Collections.IEnumerator Pause()
	{
		bgo.transform.collider.enabled = false;
		raindrops.enableEmission = false;
		raindrops.startLifetime = 0;
		yield return new WaitForSeconds(pause);
		// Color.Lerp clamps its factor to 0..1, so a rainSpeed of 1 or more gives pure black here.
		Cloud.renderer.material.color = Color.Lerp(cloudOriginalColor, Color.black, rainSpeed);
		// The two shrinks and two grows of 0.015 each cancel out, leaving the cloud at its
		// original scale after the pulse.
		Cloud.transform.localScale = Cloud.transform.localScale - new Vector3(0.015f, 0.015f, 0.015f);
		yield return new WaitForSeconds(0.025f);
		Cloud.transform.localScale = Cloud.transform.localScale - new Vector3(0.015f, 0.015f, 0.015f);
		yield return new WaitForSeconds(0.025f);
		Cloud.transform.localScale = Cloud.transform.localScale + new Vector3(0.015f, 0.015f, 0.015f);
		yield return new WaitForSeconds(0.025f);
		Cloud.transform.localScale = Cloud.transform.localScale + new Vector3(0.015f, 0.015f, 0.015f);
		yield return new WaitForSeconds(0.025f);
		Cloud.renderer.material.color = Color.Lerp(Color.black, cloudOriginalColor, rainSpeed);
		audio.pitch = UnityEngine.Random.Range(0.5f, 1.2f);
		audio.volume = UnityEngine.Random.Range(0.3f, 0.8f);
		audio.Play();
		bgo.transform.collider.enabled = true;
		raindrops.enableEmission = true;
		raindrops.startLifetime = 0.8f;
		// Putting bgo 0.5 above and 0.25 behind the cloud starts the next drop, and the re-enabled
		// collider allows the next arrival check.
		bgo.position = Cloud.position + new Vector3(0, 0.5f, 0.25f);
	}

	public virtual void Main()
	{
	}
}
