/*
 * Collects a glass piece once while the player stays in the trigger, playing this object's own
 * audio source and the break particles and then deactivating the glass.
 */
using System;
using UnityEngine;

[Serializable]
public class StainedGlassGet : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		if (hit.name == "Player" && !stainedGlassFound && glassObject.transform.active) 
		{
			audio.Play();
			stainedGlassFound = true;
			destroyPartical.Play();
			glassObject.active = false;
		}
	}

	public AudioSource getGlassSound;

	public ParticleSystem destroyPartical;

	public GameObject glassObject;

	private GUITexture stainedGlass;

	private bool stainedGlassFound;
}
