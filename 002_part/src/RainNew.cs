/*
 * On a timer, spawns a falling rain object under this one and gives it downward speed. Each spawn
 * also starts a short flicker of this object's renderer and its "Light" child, followed by a
 * thunder sound. Each spawned object is destroyed after destroyTime seconds.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RainNew : MonoBehaviour
{
	public float rainSpeed = 0f;

	public GameObject Rain;

	public float spawnTimer = 0f;

	public float timerVariance = 0f;

	public float destroyTime = 0f;

	private bool soundPlayed = false;

	private GameObject objectClone;

	private float nextSpawn = 0f;

	private Color cloudOriginalColor;

	private Transform lightning;

	public RainNew()
	{
		rainSpeed = 3;
		spawnTimer = 1;
		timerVariance = 1;
	}

	public virtual void Start()
	{
		lightning = transform.FindChild("Light");
	}

	public virtual void Update()
	{
		if (Time.time >= nextSpawn)
		{
			// The local clone is placed 0.25 units forward in z from this object.
			GameObject objectClone = (GameObject)UnityEngine.Object.Instantiate(Rain, new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.25f), transform.rotation);
			ParticleSystem particle = objectClone.GetComponent<ParticleSystem>();
			StartCoroutine(Pause());
			Vector3 velocity = objectClone.rigidbody.velocity;
			velocity.y = -rainSpeed;
			objectClone.rigidbody.velocity = velocity;
			// The next spawn comes after a random wait between spawnTimer/timerVariance and
			// spawnTimer; spawnTimer 4 with timerVariance 2 gives 2 to 4 seconds, and the defaults
			// of 1 and 1 give exactly 1.
			nextSpawn = Time.time + UnityEngine.Random.Range(spawnTimer / timerVariance, spawnTimer);
			// Particles live three quarters of the object's lifetime; destroyTime 2 gives 1.5 s.
			particle.startLifetime = destroyTime - (destroyTime / 4);
			UnityEngine.Object.Destroy(objectClone, destroyTime);
		}
	}

	/// <summary>
	/// Flashes the renderer and light on and off three times, each state lasting 0.05 s. It then
	/// plays the sound at a random pitch from 0.5 to 1.5, unless the sound is still playing.
	/// </summary>
	public virtual System.Collections.IEnumerator Pause()
	{
		soundPlayed = false;
		transform.renderer.enabled = true;
		lightning.light.enabled = true;
		yield return new WaitForSeconds(0.05f);
		transform.renderer.enabled = false;
		lightning.light.enabled = false;
		yield return new WaitForSeconds(0.05f);
		transform.renderer.enabled = true;
		lightning.light.enabled = true;
		yield return new WaitForSeconds(0.05f);
		transform.renderer.enabled = false;
		lightning.light.enabled = false;
		yield return new WaitForSeconds(0.05f);
		transform.renderer.enabled = true;
		lightning.light.enabled = true;
		yield return new WaitForSeconds(0.05f);
		transform.renderer.enabled = false;
		lightning.light.enabled = false;
		yield return new WaitForSeconds(0.05f);
		if (!audio.isPlaying)
		{
			audio.pitch = UnityEngine.Random.Range(0.5f, 1.5f);
			audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
