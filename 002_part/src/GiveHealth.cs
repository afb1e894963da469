/*
 * A torch that refills the player's health once. While the player stands in its trigger it shows a
 * button hint matching the input device. Pressing Burn, or a bullet entering, plays the flame,
 * burst and smoke particles, widens the light and sets health to maximum. After lighting, standing
 * in the trigger shows a two-line banner that leaving removes.
 */
using UnityEngine;

public class GiveHealth : MonoBehaviour {

	private Transform TorchParticle;
	private Transform BurstParticle;
	private Transform SmokeParticle;
	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public Texture keyboardButton;
	public Texture xboxButton;
	
	private GUIText Clone1;
	private GUIText Clone2;
	
	private Transform hint;
	
	public GUITexture hintBackground;
	private GUITexture hintClone;
	
	Transform lightOn;
	public AudioClip TorchStart;
	public AudioClip activateSound;
	public AudioSource TorchBurn;
	/// <summary>
	/// soundplayed doubles as the lit flag; it is only ever set true, so each torch lights once per
	/// scene load.
	/// </summary>
	private bool soundplayed;
	private bool bannerDisplayed;
	
	//gets player
	GameObject player;
	Player playerScript;
	
	bool inTrigger;
	bool fireballInTrigger;
	
	void Start () {
		//get children
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		
		TorchParticle = transform.FindChild("Flame Particle System"); 
		BurstParticle = transform.FindChild("Burst Particle System"); 
		SmokeParticle = transform.FindChild("Smoke Particle System"); 
		lightOn = transform.FindChild("torchLight"); 
		
		soundplayed = false;
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	void Update () {
		if(inTrigger){
			if(!soundplayed){
				hint.renderer.enabled = true;
				if(playerScript.keyboardInput){
					hint.renderer.material.mainTexture = keyboardButton;
				}
				if(playerScript.keyboardInput == false){
					hint.renderer.material.mainTexture = xboxButton;
				}
			}
			else if(soundplayed && bannerDisplayed == false){
				bannerDisplayed = true;
				Clone1 = Instantiate(message1, message1.transform.position, message1.transform.rotation) as GUIText;
				Clone1.text = messageText1;
				Clone2 = Instantiate(message2, message2.transform.position, message2.transform.rotation) as GUIText;
				Clone2.text = messageText2;
				if (hintBackground != null){
					hintClone = Instantiate(hintBackground, hintBackground.transform.position, hintBackground.transform.rotation) as GUITexture;
					hintClone.transform.localScale = new Vector3(.35f, .15f, 1);
				}
			}
			if(Input.GetButton("Burn") && !soundplayed){
				soundplayed = true;
				hint.renderer.enabled = false;
				BurstParticle.particleSystem.Play();
				TorchParticle.particleSystem.Play();
				SmokeParticle.particleSystem.Play();
				TorchBurn.Play();
				// The range grows by 2 only once, because soundplayed blocks a second lighting.
				lightOn.light.range += 2;
				audio.PlayOneShot(TorchStart, .3f);
				playerScript.healthCur = (playerScript.healthMax);
				AudioSource.PlayClipAtPoint(activateSound, new Vector3 (0, 0, 0), .4f);
			}
		}
		else if(fireballInTrigger && !soundplayed){
				soundplayed = true;
				hint.renderer.enabled = false;
				BurstParticle.particleSystem.Play();
				TorchParticle.particleSystem.Play();
				SmokeParticle.particleSystem.Play();
				TorchBurn.Play();
				lightOn.light.range += 2;
				audio.PlayOneShot(TorchStart, .3f);
				playerScript.healthCur = (playerScript.healthMax);
				AudioSource.PlayClipAtPoint(activateSound, new Vector3 (0, 0, 0), .4f);
		}
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.name=="Player"){
			inTrigger = true;
		}
		else if (hit.name=="Bullet(Clone)"){
			fireballInTrigger = true;
		}
	}
	
	/// <summary>
	/// Runs only for the player leaving.
	/// </summary>
	void OnTriggerExit(Collider hit){
		if(hit.name=="Player"){
			inTrigger = false;
			bannerDisplayed = false;
			hint.renderer.enabled = false;
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(hintClone);
		}
	}
}
