/*
 * Acts as a balloon call station. When the player stays in this trigger while the balloon is more
 * than 15 units away, a button hint appears. Holding Burn then moves the balloon to this station's
 * SpawnPoint and makes that point the balloon's respawn spot. Update measures the distance every
 * frame to set balloonInRange. The call also plays smoke, fireworks and a sound, lights the
 * lantern for one second, and runs LightOn then LightOff, which also lock and release player
 * movement. Leaving the trigger hides the hint and resets the lantern.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BalloonCall : MonoBehaviour {

	public string messageText1;
	public string messageText2;
	public GUIText message1;	
	public GUIText message2;
	
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	
	public Vector3 control1Pos;
	public Vector3 control2Pos;
	
	
	private GUIText Clone1;
	private GUIText Clone2;
	public GUITexture hintBackground;
	private GUITexture Clone3;
	private GUITexture Clone4;
	private GUITexture hintClone;
	
	public AudioClip firework;
	
	public Texture lanternLitTexture;
	public Texture lanternUnlitTexture;
	
	private Transform fire;
	//Fireworks here 
	private ParticleSystem fireworks;
	private ParticleSystem smoke;
		
	private Transform lantern;
	private Light lanternLight; 
	
	private Transform spawnPoint;
	private GameObject balloon;
	private GameObject player;
	private bool playerDead;
	
	private BalloonMove balloonScript;
	
	private Light fireLight;
	private bool balloonInRange;
	Collider[] Colliders;
	private float balloonRange;
	
	private bool audioPlayed;
	/// <summary>
	/// Keeps the hint setup to the first stay callback until the player exits.
	/// </summary>
	private bool messageDisplayed;
	
	private Player playerScript;
	
	private Transform hint;

	
	public virtual void Start (){
		hint = transform.FindChild("Hint 3D");
		hint.transform.renderer.enabled = false;
		
		balloon = GameObject.FindWithTag("Balloon");
		player = GameObject.Find ("Player");  
		
		fire = transform.FindChild("Fireworks");
		fireworks = (ParticleSystem)fire.GetComponent(typeof(ParticleSystem));
		smoke = transform.FindChild("Smoke Particle System").particleSystem;
		
		lantern = transform.FindChild("lantern");
		lanternLight = lantern.transform.FindChild("Point light").light;
		
		playerScript = (Player)player.GetComponent("Player");
		
		balloonScript = (BalloonMove)balloon.GetComponent(typeof(BalloonMove));
		
		fireLight = (Light)fire.GetComponent(typeof(Light));
		
		spawnPoint = transform.FindChild("SpawnPoint");
		
		button = xboxButton;
		
	}
	
	public virtual void Update (){
		balloonRange = Vector3.Distance(transform.position, balloon.transform.position);
		
		// 15 units is the cutoff. A balloon at 14 units counts as in range and blocks the call,
		// while one at 16 allows it.
		if (balloonRange <= 15)
			balloonInRange = true;
		else
			balloonInRange = false;
	}

	
/// <summary>
/// Because this returns IEnumerator, Unity runs it as a coroutine, and the one-second wait below
/// delays only this call's tail.
/// </summary>
public virtual IEnumerator OnTriggerStay (Collider hit){
	if (hit.gameObject == player && Clone1 == null && balloonInRange == false){
		if(messageDisplayed == false){
		hint.transform.renderer.enabled = true;
		messageDisplayed = true;
		
		if (playerScript.keyboardInput == true){
			hint.renderer.material.mainTexture = keyboardButton;
		}
		
		else if( playerScript.keyboardInput == false){
			hint.renderer.material.mainTexture = button;
		}
	}
	}
	
	// GetButton reads a held button, so every stay callback with Burn held repeats the call.
	if (hit.gameObject == player && Input.GetButton("Burn") && balloonInRange == false){
		hint.transform.renderer.enabled = false;
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		Destroy(hintClone);
		// audioPlayed stops the firework clip from restarting until the one-second wait ends.
		if (audioPlayed == false){
			audio.PlayOneShot(firework);
			audioPlayed = true;
		}
		
		smoke.Play();
		fireworks.Play();
		
		lantern.renderer.material.mainTexture = lanternLitTexture;
		lanternLight.active = true;
		
		StartCoroutine(LightOn());
		
		// The balloon's collider stays off for one second after the move.
		balloon.transform.position = spawnPoint.transform.position;
		balloon.transform.collider.enabled = false;
		
		// BalloonMove.deathWait respawns the balloon at this point from now on.
		balloonScript.spawnPoint = spawnPoint;
		
		yield return new WaitForSeconds(1);
		
		balloon.transform.collider.enabled = true;
		
		lantern.renderer.material.mainTexture = lanternUnlitTexture;
		lanternLight.active = false;
		
		StartCoroutine(LightOff());
		
		
		
		audioPlayed = false;
	}
		
}
	
	/// <summary>
	/// This takes no Collider, so any collider leaving the trigger runs the reset.
	/// </summary>
	public virtual void OnTriggerExit (){
		hint.transform.renderer.enabled = false;
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		Destroy(hintClone);
		
		lantern.renderer.material.mainTexture = lanternUnlitTexture;
		lanternLight.active = false;
		
		
		messageDisplayed = false;
	}


	public virtual IEnumerator LightOn()
	{
		// LightOn locks movement and LightOff releases it, so the two must run as a pair.
		playerScript.CantMove = true;
		playerScript.CanJump = false;
		
		float t = 0.0f;
 		while (t < 1.0f) {
            t += Time.deltaTime;
            // The change is per frame, not per second. At 60 fps, LightOn adds about 60 to the
            // intensity over its one second, and LightOff removes about 30.
            fireLight.intensity+=1;
            yield return null;
       }
	}
	public virtual IEnumerator LightOff()
	{
		playerScript.CantMove = false;
		playerScript.CanJump = true;
		
		float t = 0.0f;
 		while (t < 1.0f) {
            t += Time.deltaTime;
            fireLight.intensity-=0.5f;
            yield return null;
       }
	}

}
