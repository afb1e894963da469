using UnityEngine;

public class WindDestroy : MonoBehaviour {

	private ParticleSystem ps;
	private bool volumeUp = true;
	
	void Start ()
	{
		ps = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		audio.volume = 0;
		// This is the integer overload with an exclusive max, so pitch is always 1.
		audio.pitch = Random.Range(1, 2);
	}
	
	void Update ()
	{
		// The object is removed once every particle has died.
		if (ps && ps.IsAlive() == false)
        {
            Destroy(gameObject);
        }
		// Fades in by 0.05 per frame until it reaches 0.25, about five frames. After a stop it
		// fades out by 0.05 per frame.
		if(audio.volume < .25 && volumeUp == true)
			audio.volume += .05f;
		else if (volumeUp == false)
			audio.volume -= .05f;
	}
	
	void OnTriggerEnter(Collider hit) {
		// Stops emission and the collider, and lets go of what it carries (a collider switched off
		// sends no trigger exit). The remaining particles die out, then Update destroys the object.
		if (hit.gameObject.name == "Wind Trap (Balloon)" || hit.gameObject.name == "Wind Horizontal" || hit.gameObject.name == "Wind Vertical")
        {
            volumeUp = false;
			ps.loop = false;
			ps.enableEmission = false;
			gameObject.collider.enabled = false;
			transform.DetachChildren();
		}	
	}
}
