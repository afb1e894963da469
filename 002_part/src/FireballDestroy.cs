using UnityEngine;

[System.Serializable]
public class FireballDestroy : MonoBehaviour
{ 
	// This script will fade the sound and the script and destroy the 
	// particle systems when a collider is passed.
	
	private ParticleSystem ps;
	private bool volumeUp = true;
	
	public virtual void Start()
	{
		ps = (ParticleSystem) GetComponent(typeof(ParticleSystem));
		
		if (audio)
		{
			audio.volume = 0.0f;
			// this will give the audio a little bit of a unique effect and 
			// will prevent repeating sounds and a huge crowd of fireballs
			// at certain places.
			audio.pitch = Random.Range(1f, 2f);
		}
	}
	
	public virtual void Update()
	{		
		// If the particle system isn't alive...
		// kill this object
		if (ps && !ps.IsAlive ())
			Destroy(gameObject);
		

		
		// Increase volume.
		if (audio)
		{
			// Volume rises 0.05 per frame up to 0.5, which takes about ten frames. After a
			// fireball hit it falls by 0.05 per frame instead.
			if (audio.volume < 0.5f && volumeUp == true) audio.volume = audio.volume + 0.05f;
			else if (volumeUp == false) audio.volume = audio.volume - 0.05f;
		}

	}
	
	// If this object comes into contact with another Fireball Horizontal...
	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Fireball Horizontal" || hit.gameObject.name == "Fireball Vertical") 
		{			
			// Stopping emission lets the existing particles fade. Update destroys the object once
			// the system is no longer alive.
			volumeUp = false;
			ps.loop = false;
			ps.enableEmission = false;			
			this.gameObject.collider.enabled = false;
		}
	}
}
