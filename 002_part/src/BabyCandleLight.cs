/*
 * Handles a candle the player lights, either with Burn inside the trigger or with a fireball
 * hitting it. Lit candles are counted in a static total that all instances share. The hint button
 * pops up by playing its animation forward and hides by playing the same clip backward from its
 * end. lightCandle plays the torch effects, hides the minimap icon, raises the shared count, and
 * updates the HUD. buttonPressed is never cleared, so each candle lights only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BabyCandleLight : MonoBehaviour {


	public ParticleSystem TorchParticle;
	public ParticleSystem TorchStartPS;
	public ParticleSystem TorchShiny;
	public ParticleSystem idolShiny;
	
	public AudioClip TorchStart;
	public AudioClip TorchUI;
	public AudioClip checkMarkSound;
	
	public object soundplayed;
	public object UIsoundplayed;
	
	
	/// <summary>
	/// Shared by every candle, and every instance's Start sets it back to 0.
	/// </summary>
	public static int babyCandlesLit;

	public bool isLit;
	
	private GameObject player;
	private Player playerScript;
	
	private GUIText babyCandleUI;
	private GUITexture babyCandleUIIcon;
	
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	private Transform hint;
	private bool buttonPressed = false;
	private bool playerInTrigger;
	private bool fireballIgnite;
	
	private Transform miniMapIcon;
	
	public virtual void Start (){
		
		player = GameObject.Find ("Player");
		playerScript = (Player)player.GetComponent("Player");
		
		soundplayed = false;
		UIsoundplayed = false;

		babyCandlesLit = 0;
		
		babyCandleUI = GameObject.Find("GUI Text - Baby Candles").guiText;
		babyCandleUIIcon = GameObject.Find("Baby Candle Icon").guiTexture;
		
		hint = transform.FindChild("Hint 3D");
		
		// Starting at normalizedTime 1 with speed -1 runs the popup in reverse, so the hint begins
		// collapsed.
		hint.animation["Button Popup Animation"].normalizedTime = 1;
		hint.animation["Button Popup Animation"].speed = -1;
		hint.animation.Play();
		
		miniMapIcon = transform.FindChild("Map Icon").GetComponent("NJGMapItem").transform;
		
		button = xboxButton;
	}
	
	public virtual void Update () {
		if (playerInTrigger == true){
			if (Input.GetButtonDown("Burn")){
				if (buttonPressed == false){
				StartCoroutine(lightCandle());
				}
			}
		}
	}
	
	public virtual void OnTriggerEnter (Collider hit){
		// The balloon counts like the player here. Only playerInTrigger lets Update react to Burn.
		if (hit.gameObject.name == "Player" || hit.gameObject.tag == "Balloon"){
			if (buttonPressed == false){
				hint.animation["Button Popup Animation"].normalizedTime = 0;
				hint.animation["Button Popup Animation"].speed = 1;
				hint.animation.Play();
				playerInTrigger = true;
				if (playerScript.keyboardInput == true){
					hint.renderer.material.mainTexture = keyboardButton;
				}
				
				
				if (playerScript.keyboardInput == false){
					
					hint.renderer.material.mainTexture = button;
				}
			}
		}
		
		if (hit.gameObject.name == "Bullet(Clone)"){
			if (buttonPressed == false){
				// This flag makes lightCandle skip the reverse popup animation, because the hint
				// is simply hidden instead.
				fireballIgnite = true;
				hint.renderer.enabled = false;
				StartCoroutine(lightCandle());
			}
		}
		
	}

	public virtual void OnTriggerExit (Collider hit){
		if (hit.gameObject.name == "Player" || hit.gameObject.tag == "Balloon" || hit.gameObject.name == "Bullet(Clone)"){
			if (buttonPressed == false){
				playerInTrigger = false;
				hint.animation["Button Popup Animation"].normalizedTime = 1;
				hint.animation["Button Popup Animation"].speed = -1;
				hint.animation.Play();
			}
		}
		
	}
	
	public virtual IEnumerator lightCandle(){
		
		if (fireballIgnite == false){
				hint.animation["Button Popup Animation"].normalizedTime = 1;
				hint.animation["Button Popup Animation"].speed = -1;
				hint.animation.Play();
		}
		
			buttonPressed = true;
			
			TorchParticle.Play();
			playerScript.CandleHappy.Play();
			TorchStartPS.Play();
			TorchShiny.Stop();
			miniMapIcon.active = false;
			// The clip plays at the world origin at 0.3 volume, not at the candle's position.
			AudioSource.PlayClipAtPoint(TorchStart, new Vector3(0,0,0), 0.3f);
	
			UIsoundplayed = true;
			babyCandleUIIcon.animation.Play();
			
			// The count rises before the one-second wait, but the HUD text only picks it up after
			// the wait.
			babyCandlesLit ++;
			
			// The level holds 10 idols; lighting the last turns on the checkmark that opens the chest.
			if (babyCandlesLit == 10){
				GameObject.Find("Checkmark Idols").guiTexture.enabled = true;
				AudioSource.PlayClipAtPoint(checkMarkSound, new Vector3(0,0,0), 0.3f);
			}
			
			yield return new WaitForSeconds(1);
			
			babyCandleUI.text = babyCandlesLit.ToString();
			
			// idolShiny is optional. When it is set, it plays for one second and is then paused,
			// which freezes its particles in place.
			if (idolShiny != null){
				idolShiny.Play();
				
				yield return new WaitForSeconds(1);
				
				idolShiny.Pause();
			}
		}
		

	
	}
