/*
 * When the player enters, plays the particles and enables emission, and plays the sound if one
 * exists. Leaving only disables emission, so particles already emitted fade out naturally.
 */
using UnityEngine;

public class ParticleTurnOnCollision : MonoBehaviour {

	public bool randomPitch = true;

	public void OnTriggerEnter (Collider hit) {
		
		if(hit.name == "Player")
		{
			transform.particleSystem.Play();
			transform.particleSystem.enableEmission = true;
			if(audio)
			{
				if(randomPitch == true)
				{
					audio.pitch = Random.Range(0.8f, 1.5f);
					// The integer overload gives -1, 0 or 1: full left, centre or full right.
					audio.pan = Random.Range(-1,2);
				}
				audio.Play();
			}
		}
	}
	
	public void OnTriggerExit (Collider hit) {
		if(hit.name == "Player")transform.particleSystem.enableEmission = false;
	}
}
