/*
 * Pushes the tagged balloon sideways while it overlaps this trigger and fades the zone's wind
 * sound in and out; the trigger callbacks flip two flags and Update acts on them every frame.
 */
using UnityEngine;

[System.Serializable]
public class WindVelocityZone : MonoBehaviour
{
	public float windSpeed;
	float windSpeedOrig;
	GameObject balloon;
	BalloonMove balloonScript;
	float volumeOriginal;
	bool audioUp;
	bool balloonIsInWind;
	GameObject player;
	Player playerScript;
	
	float emissionRateOrig;
	   	
 	public virtual void  Start (){ 
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	
	balloon = GameObject.FindWithTag("Balloon");
	balloonScript = (BalloonMove)balloon.GetComponent("BalloonMove");
    transform.renderer.enabled = false;
    // Particle count follows the zone's x scale: a scale of 10 gives maxParticles 7 (7.5
    // truncated) and an emission rate of 7.5.
    transform.particleSystem.maxParticles = (int)(transform.localScale.x * 0.75f);
    transform.particleSystem.emissionRate = transform.localScale.x * 0.75f;
	volumeOriginal = audio.volume;
	windSpeedOrig = windSpeed;
	emissionRateOrig = transform.particleSystem.emissionRate;
	}
	
	public virtual void  Update (){
    if(balloonIsInWind){
    // Overwrites the balloon's horizontal velocity each frame rather than adding to it.
    balloonScript.velocity.x = windSpeed;
  
if (audioUp)
{
		// Volume rises 0.2 per second while below 0.7.
		if (audio.volume < 0.7f)
		audio.volume = audio.volume + (0.1f * Time.deltaTime) * 2;
    }
    }
    else
    {
  if (!audioUp)
  {
    if (audio.volume > 0)
		audio.volume = audio.volume - (0.1f * Time.deltaTime) * 2;
		}
    }
    }
	public virtual void OnTriggerEnter(Collider other)
	{
	
	if (other.tag == "Balloon")
	{
	balloonIsInWind = true;
	audioUp = true;
	}
	}
	
		
	public virtual void OnTriggerExit(Collider other)
	{
	if (other.tag == "Balloon")
	{
	balloonIsInWind = false;
 	audioUp = false;
 	}
	}
}
