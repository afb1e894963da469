using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchLightC : MonoBehaviour {

	public ParticleSystem TorchParticle;
    public ParticleSystem UIParticle;	
	public Light lightOn;
	public GUITexture tex;
	
	public AudioClip TorchStart;
	public AudioClip TorchUI;
	public AudioClip TorchBurn;
	public bool soundplayed;
	public bool UIsoundplayed;
	public bool OpenChest;
	
	public static int TorchesLit;
	
	/// <summary>
	/// TorchesLit is static and every torch resets it here, so the count restarts with each scene
	/// load.
	/// </summary>
	void Start()
	{
		soundplayed = false;
		UIsoundplayed = false;
		TorchesLit = 0;
	}
	
    IEnumerator Wait(float seconds)
   {
      yield return new WaitForSeconds(seconds);
	  
   }
   
	/// <summary>
	/// Runs as a coroutine, so the flashing below spans about three seconds without blocking the
	/// frame.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider hit) {
		//Checks to see if the player is the one that collides with the torch.
		if (hit.gameObject.name == "Player" || hit.gameObject.name == "Bullet(Clone)"){
		TorchParticle.Play();
        UIParticle.Play();
		// The burn sound plays on every entry, while the start and hint sounds play only once.
		audio.PlayOneShot(TorchBurn, 0.7f);
		lightOn.range = 4;
		if (soundplayed == false) {	//Checks to see if the sound has already played
			soundplayed = true;
			audio.PlayOneShot(TorchStart, 0.7f);
		}
		if (UIsoundplayed == false) {	//Checks to see if the sound has already played
			// Set before the first wait so a second entry during the flashing cannot start another
			// sequence or count the torch twice.
			UIsoundplayed = true;
			OpenChest = true;
			
			tex.color = Color.grey;					//Changes the colour of the GUI in the back of the scene
			audio.PlayOneShot(TorchUI, 0.7f);		//Calls and plays the sound of the UI noise should play
			yield return StartCoroutine(Wait(0.75f));			//Waits for 0.75 sencond
			tex.color = Color.clear;				//Changes the GUI to clear to make a glimpsing motion
			yield return StartCoroutine(Wait(0.75f));			//Waits for 0.75 seconds
			tex.color = Color.grey;					//Changes the GUI colour back to grey
			audio.PlayOneShot(TorchUI, 0.7f);		//Calls and plays the sound of the UI noise should play again
			yield return StartCoroutine(Wait(0.75f));			//Waits for 0.75 sencond
			tex.color = Color.clear;				//Changes the GUI to clear to make a glimpsing motion again
			yield return StartCoroutine(Wait(0.75f));			//Waits for 0.75 seconds
			tex.color = Color.grey;					//Changes the GUI colour to grey
			audio.PlayOneShot(TorchUI, 0.7f);		//Calls and plays the sound of the UI noise should play again
			// Counted only after the full flash sequence, so a scene change mid-flash leaves the
			// torch uncounted.
			TorchesLit++;  //adds to the number of torches lit in the game
	
		}

}
	}
}
