/*
 * Plays the intro story scene, with Start running as one long coroutine. For each caption it sets
 * the text on the message1 or message2 template, instantiates a copy that inherits that text,
 * position and scale, and destroys the copy after a delay. Between captions it switches candle
 * lights, fog size, flame and smoke particle systems, rain and sounds on cue. At the end it fades
 * the camera, steps this object's audio volume down, and loads scene index 2. Update lets Enter or
 * a left click skip ahead through wait, which runs the same fade and load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoryText : MonoBehaviour {
	public GameObject candleLight;
	public GameObject candleLight2;
	public ParticleSystem candleFlame;
	public ParticleSystem mysterySmoke;
	public ParticleSystem Flame1;
	public ParticleSystem Flame2;
	public ParticleSystem Flame3;
	public ParticleSystem Flame4;
	public ParticleSystem Flame5;
	public ParticleSystem Flame6;
	public ParticleSystem Flame7;
	public ParticleSystem Flame8;
	public ParticleSystem Flame9;
	public ParticleSystem Flame10;
	public ParticleSystem Flame11;
	public ParticleSystem Flame12;
	public ParticleSystem Flame13;
	public ParticleSystem Flame14;
	public ParticleSystem Flame15;
	public ParticleSystem Flame16;
	public GameObject rain;
	public GameObject tnt;
	public GameObject fog;
	public AudioSource rainSound;
	public AudioSource windSound;
	public AudioClip smokeSound;
	public AudioClip flameOnSound;
	public AudioClip flameOffSound;
	public GUIText message1;
	public GUIText message2;
	private GUIText Clone1;
	private GUIText Clone2;
	private Camera MainCamera;
	
	/// <summary>
	/// Every pause is a WaitForSeconds yield, so changing any one delay shifts all later cues in
	/// the sequence.
	/// </summary>
	public virtual IEnumerator Start () {
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		
		candleLight.active = false;
		candleLight2.active = false;
		// The candle starts dark so that it can be lit on cue, first after "Light is life" and
		// again at "A lone candle".
		candleFlame.enableEmission = false;
		
		//Show logo
		yield return new WaitForSeconds(2);
		message1.text = "Lantern Owl Studio";
		// The text is set on the template before Instantiate, so the copy picks it up, and the
		// template keeps the last text set.
		Clone1 = (GUIText)Instantiate(message1);
		Clone1.transform.localScale = new Vector3(0.07f, 0.09f, 0.1f);
		// GUIText x and y are screen fractions: this line sits at the centre, and the second line
		// sits below it at 0.35.
		Clone1.transform.position = new Vector3(.5f,.5f,1);
		message2.text = "Presents";
		Clone2 = (GUIText)Instantiate(message2);
		Clone2.transform.localScale = new Vector3(0.05f, 0.07f, 0.1f);
		Clone2.transform.position = new Vector3(.5f,.35f,1);
		yield return new WaitForSeconds(3);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Start Fogging the level
		yield return new WaitForSeconds(1);
		fog.gameObject.active = true;
		
		//Continue story 1 second after fogging
		yield return new WaitForSeconds(1);
		message1.text = "Candlelight";
		// Only the scale is changed here, so the copy keeps the position the template had in the
		// scene.
		Clone1 = (GUIText)Instantiate(message1);
		Clone1.transform.localScale = new Vector3(0.1f, 0.13f, 0.1f);
		Clone1.transform.position = new Vector3(.5f,.5f,1);
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		
		//Finish Fogging the level
		fog.particleEmitter.minSize = 0;
		fog.particleEmitter.maxSize = 0;
		
		//Resume narration by ending the fog
		yield return new WaitForSeconds(1);
		message1.text = "Remember...  Light is life";
		Clone1 = (GUIText)Instantiate(message1);
		// An empty second line still gets a copy, so the Destroy(Clone2) further on has an object
		// to remove.
		message2.text = string.Empty;
		Clone2 = (GUIText)Instantiate(message2);
		
		//Enable Candle
		yield return new WaitForSeconds(1.8f);
		// Emission starts 0.2 s before the lights come on, so the flame shows just before the
		// glow.
		candleFlame.enableEmission=true;
		yield return new WaitForSeconds(0.2f);
		candleLight.active=true;
		candleLight2.active=true;
		AudioSource.PlayClipAtPoint(flameOnSound, new Vector3(0,0,0), 0.3f);
		

		// The flames come on in pairs 0.1 s apart. Eight pairs with seven gaps take 0.7 s from
		// Flame1 to Flame16.
		Flame1.Play();
		Flame2.Play();
		yield return new WaitForSeconds(0.1f);
		Flame3.Play();
		Flame4.Play();
		yield return new WaitForSeconds(0.1f);
		Flame5.Play();
		Flame6.Play();
		yield return new WaitForSeconds(0.1f);
		Flame7.Play();
		Flame8.Play();
		yield return new WaitForSeconds(0.1f);
		Flame9.Play();
		Flame10.Play();
		yield return new WaitForSeconds(0.1f);
		Flame11.Play();
		Flame12.Play();
		yield return new WaitForSeconds(0.1f);
		Flame13.Play();
		Flame14.Play();
		yield return new WaitForSeconds(0.1f);
		Flame15.Play();
		Flame16.Play();
		
		yield return new WaitForSeconds(1); 
		Destroy(Clone1);
		Destroy(Clone2);
		
		//Continue story
		yield return new WaitForSeconds(1);
		message1.text = "In a time not so long ago";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "the land basked in the light";
		Clone2 = (GUIText)Instantiate(message2);
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Resume story
		yield return new WaitForSeconds(1);
		message1.text = "Its wondrous glow gave life";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "and the land prospered";
		Clone2 = (GUIText)Instantiate(message2);
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Resume story...Bad Stuff
		yield return new WaitForSeconds(1);
		message1.text = "But all good things";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "eventually meet their end";
		Clone2 = (GUIText)Instantiate(message2);
		windSound.Play();
		
		//Begin fog to show fog effects
		yield return new WaitForSeconds(1);
		fog.particleEmitter.minSize = 4;
		fog.particleEmitter.maxSize = 5;
		yield return new WaitForSeconds(2);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Resume story
		yield return new WaitForSeconds(1);
		message1.text = "A mysterious event set about";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "putting out all light in the land";
		Clone2 = (GUIText)Instantiate(message2);
		yield return new WaitForSeconds(2);
		// The candle goes out in the reverse order it was lit: emission stops first, and the
		// lights go off 0.2 s later.
		candleFlame.enableEmission=false;
		yield return new WaitForSeconds(0.2f);
		candleLight.active=false;
		candleLight2.active=false;
		AudioSource.PlayClipAtPoint(flameOffSound, new Vector3(0,0,0), 0.3f);
		
		yield return new WaitForSeconds(1);
		// After a one-second pause, the flames stop pair by pair with the same 0.1 s spacing used
		// to light them.
		Flame1.Stop();
		Flame2.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame3.Stop();
		Flame4.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame5.Stop();
		Flame6.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame7.Stop();
		Flame8.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame9.Stop();
		Flame10.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame11.Stop();
		Flame12.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame13.Stop();
		Flame14.Stop();
		yield return new WaitForSeconds(0.1f);
		Flame15.Stop();
		Flame16.Stop();
		
		yield return new WaitForSeconds(2);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Resume story
		yield return new WaitForSeconds(1);
		message1.text = "Whether by wind...";
		Clone1 = (GUIText)Instantiate(message1);
		yield return new WaitForSeconds(2);
		message2.text = "or Rain";
		Clone2 = (GUIText)Instantiate(message2);	
		// The rain is shown together with "or Rain", so rain and sound start as that caption
		// appears.
		rain.gameObject.active=true;
		rainSound.Play();
		yield return new WaitForSeconds(2);
		Destroy (Clone1);
		Destroy (Clone2);

		//Resume story
		yield return new WaitForSeconds(1);
		message1.text = "Or some unknown force";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "yet to be uncovered";
		Clone2 = (GUIText)Instantiate(message2);
		mysterySmoke.Play();
		AudioSource.PlayClipAtPoint(smokeSound, new Vector3(0,0,0), 0.3f);
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		Destroy (Clone2);


		//Resume story
		yield return new WaitForSeconds(1);
		message1.text = "eventually there was no light";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "and darkness fell upon the land";
		Clone2 = (GUIText)Instantiate(message2);	
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		Destroy (Clone2);
		
		//Start of the light amidst darkness story
		yield return new WaitForSeconds(1);
		message1.text = "But wait...";
		Clone1 = (GUIText)Instantiate(message1);	
		yield return new WaitForSeconds(3);
		Destroy (Clone1);
		yield return new WaitForSeconds(1);
		message1.text = "Hope still remains";
		Clone1 = (GUIText)Instantiate(message1);	
		yield return new WaitForSeconds(3);
		
		
		//Resume plot story with candle and stuff
		Destroy (Clone1);
		yield return new WaitForSeconds(1);
		message1.text = "A lone candle, the last of its kind";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "still burns with life";
		Clone2 = (GUIText)Instantiate(message2);	
		yield return new WaitForSeconds(1.8f);
		// Relighting repeats the opening sequence of emission, a 0.2 s delay, the lights, then the
		// flame-on sound at volume 0.3.
		candleFlame.enableEmission=true;
		yield return new WaitForSeconds(0.2f);
		candleLight.active=true;
		candleLight2.active=true;
		AudioSource.PlayClipAtPoint(flameOnSound, new Vector3(0,0,0), 0.3f);
		yield return new WaitForSeconds(5);
		Destroy (Clone1);
		Destroy (Clone2);
		yield return new WaitForSeconds(1);
		message1.text = "This is where our adventure begins";
		Clone1 = (GUIText)Instantiate(message1);	
		yield return new WaitForSeconds(5);	
		Destroy (Clone1);
		yield return new WaitForSeconds(1);
		message1.text = "Find the lost candles and";
		Clone1 = (GUIText)Instantiate(message1);
		message2.text = "give light back to the land";
		Clone2 = (GUIText)Instantiate(message2);
		yield return new WaitForSeconds(4);
		// After fadeOut the volume steps 0.2, then 0.1, then 0, over a total of 2 s before scene
		// index 2 loads.
		MainCamera.SendMessage("fadeOut");
		audio.volume = 0.2f;
		yield return new WaitForSeconds(1);
		audio.volume = 0.1f;
		yield return new WaitForSeconds(0.5f);
		audio.volume = 0;
		yield return new WaitForSeconds(0.5f);
	//Start of Game Level
		Application.LoadLevel(2);
	}
	
	// when player hits the Enter button or mouse leftclick skip to the game level
	public virtual void Update () {
		// Enter is read with GetButton, so it counts as held, while the mouse counts only on the
		// frame of the click.
		if ((Input.GetButton("Enter")) || (Input.GetMouseButtonDown(0)))
		{StartCoroutine("wait");}
	}
	
	/// <summary>
	/// This skip path repeats the closing fade and volume steps, so skipping ends the same way the
	/// full story does.
	/// </summary>
	public virtual IEnumerator wait (  ) {
		MainCamera.SendMessage("fadeOut");
		audio.volume = 0.2f;
		yield return new WaitForSeconds(1);
		audio.volume = 0.1f;
		yield return new WaitForSeconds(0.5f);
		audio.volume = 0;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(2);
	}
}
