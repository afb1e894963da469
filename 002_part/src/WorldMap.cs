/*
 * Runs one level entrance on the world map. On scene start it restores the player's saved
 * position, fades the camera in, and shows either the barrier or, for a finished level, the
 * bridge, light and stored stats. Entering the trigger reveals the stats panel and earned stars.
 * While the player is inside and a one-second lock has passed, Jump or Return saves the player
 * position and loads the level, and Push or S wipes the level's stored results. PlayerPrefs keys
 * are the level name plus a fixed suffix.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WorldMap : MonoBehaviour
{

Transform background;
Transform resetEffect;
GameObject lightOn;
Transform title;
Transform ScoreDisplay;
Transform IdolsDisplay;
Transform WaxDisplay;
Transform DeathsDisplay;
Transform ScoreLabel;
Transform IdolsLabel;
Transform WaxLabel;
Transform DeathsLabel;
Transform levelBarrier;
Transform bridge;
Transform star1;
Transform star2;
Transform star3;
Transform stardark1;
Transform stardark2;
Transform stardark3;
Transform button;
bool playerInTrigger;
/// <summary>
/// True until an analog stick is pushed past 0.8; decides which button texture is shown.
/// </summary>
bool keyboardInput = true;
public Texture PCButton;
public Texture XboxButton;
public Texture PS4Button;
/// <summary>
/// Set to XboxButton in Start and not changed elsewhere in this class, so the non-keyboard prompt
/// is the Xbox texture.
/// </summary>
Texture Button;
Texture xboxTexture;

Camera MainCamera;
public int oneStarScore;
public int twoStarScore;
public int threeStarScore;
/// <summary>
/// Scene name to load, title text, and prefix of every PlayerPrefs key this class reads or writes.
/// </summary>
public string level;
Transform Player;
/// <summary>
/// Gates the load and reset inputs; becomes true one second after Start.
/// </summary>
bool pauseTimer;
bool buttonPressed;

 	public virtual IEnumerator Start (){
			Button = XboxButton;
 	this.Player = GameObject.FindWithTag ("Player").transform;
		background = transform.FindChild("Background");
		resetEffect = transform.FindChild("Reset Effect");
		title = transform.FindChild ("Level Title");
		ScoreDisplay = transform.FindChild("Score Display");
		IdolsDisplay = transform.FindChild("Idols Display");
		WaxDisplay = transform.FindChild("Wax Display");
		DeathsDisplay = transform.FindChild("Deaths Display");
		ScoreLabel = transform.FindChild("Score Label");
		IdolsLabel = transform.FindChild("Idols Label");
		WaxLabel = transform.FindChild("Wax Label");
		DeathsLabel = transform.FindChild("Deaths Label");		
		levelBarrier = transform.FindChild("Barrier");
		bridge = transform.FindChild("Bridge");
		star1 = transform.FindChild("Star 1");
		star2 = transform.FindChild("Star 2");
		star3 = transform.FindChild("Star 3");
		stardark1 = transform.FindChild("Star Dark 1");
		stardark2 = transform.FindChild("Star Dark 2");
		stardark3 = transform.FindChild("Star Dark 3");
		button = transform.FindChild("Button");
		lightOn = transform.FindChild ("light").gameObject;
		
	    // The position is only restored when an X was saved; a missing Y or Z falls back to 0.75
	    // below or 1 toward negative z from this entrance.
	    if (PlayerPrefs.HasKey("PlayerPosX"))
        this.Player.position = new Vector3(PlayerPrefs.GetFloat("PlayerPosX", transform.position.x), PlayerPrefs.GetFloat("PlayerPosY", transform.position.y - 0.75f), PlayerPrefs.GetFloat("PlayerPosZ",  transform.position.z - 1)); 
	    

		
		MainCamera = GameObject.FindWithTag ("MainCamera").camera;
		MainCamera.SendMessage("fadeIn");
		
		// The panel starts hidden and the barrier up; the finished check below may reverse the
		// barrier and bridge.
		title.active = false; 
		ScoreDisplay.active = false; 
		IdolsDisplay.active = false;
		WaxDisplay.active = false; 
		DeathsDisplay.active = false; 
		ScoreLabel.active = false; 
		IdolsLabel.active = false; 
		WaxLabel.active = false; 
		DeathsLabel.active = false; 
		levelBarrier.active = true;
		bridge.active = false;
		
		star1.active = false;
		star2.active = false;
		star3.active = false;
		
		stardark1.active = false;
		stardark2.active = false;
		stardark3.active = false;
		
		button.active = false;
		
		((TextMesh)title.GetComponent(typeof(TextMesh))).text = level;
	
		// Only the exact string "True" counts as finished; results come from the saved keys, shown
		// against fixed totals of 10 idols and 25 wax.
		if (PlayerPrefs.GetString(level + " - Finshed = ") == "True"){
		lightOn.active = true;
		((TextMesh)ScoreDisplay.GetComponent(typeof(TextMesh))).text = ("" + PlayerPrefs.GetInt(level + " - Score = "));
		((TextMesh)IdolsDisplay.GetComponent(typeof(TextMesh))).text = ("" + PlayerPrefs.GetInt(level + " - Idols = ") + "/10"); 
		((TextMesh)WaxDisplay.GetComponent(typeof(TextMesh))).text = ("" + PlayerPrefs.GetInt(level + " - Wax = ") + "/25");
		((TextMesh)DeathsDisplay.GetComponent(typeof(TextMesh))).text = ("" + PlayerPrefs.GetInt(level + " - Deaths = ")); 
		levelBarrier.active = false;
		bridge.active = true;
		}
		yield return new WaitForSeconds (1);
		pauseTimer = true;


		}
 		
        public virtual void  Update (){
 		// loadLevel clears pauseTimer as soon as it starts, so this check passes for only one
 		// frame.
 		if (playerInTrigger && pauseTimer)
		if (Input.GetButton("Jump") || Input.GetKey(KeyCode.Return))
		StartCoroutine(loadLevel());
		
        // resetLevel does not clear pauseTimer, so holding Push starts a reset each frame; each
        // one writes the same zeroes.
        if (playerInTrigger && pauseTimer)
        if(Input.GetButton("Push")  || Input.GetKey(KeyCode.S))
        StartCoroutine(resetLevel());

 		// Escape or Shoot returns to the menu from anywhere, with no lock; loadMainMenu sets
 		// buttonPressed, so only the first frame starts it.
 		if(!buttonPressed)
 		if(Input.GetButton("Shoot")  || Input.GetKey(KeyCode.Escape))
 		StartCoroutine(loadMainMenu());
 		
    // Dedicated move buttons mark keyboard use; otherwise an axis beyond ±0.8 marks a controller;
    // values in between keep the last choice.
    if (Input.GetButton("Move Left") || Input.GetButton("Move Right"))
    keyboardInput = true;
    else if (Input.GetAxis("Horizontal") < -0.8f  ||  Input.GetAxis("Horizontal") > 0.8f)
    keyboardInput = false;
    
    if (keyboardInput)
    button.renderer.material.mainTexture = PCButton;
    else
    button.renderer.material.mainTexture = Button;
	}
		 public virtual void OnTriggerEnter (Collider hit){
	if (hit.tag == "Player") {
		playerInTrigger = true;
		background.transform.active = true;
		title.active = true; 
		ScoreDisplay.active = true; 
		IdolsDisplay.active = true;
		WaxDisplay.active = true; 
		DeathsDisplay.active = true;
		ScoreLabel.active = true; 
		IdolsLabel.active = true; 
		WaxLabel.active = true; 
		DeathsLabel.active = true; 
		stardark1.active = true;
		stardark2.active = true;
		stardark3.active = true;
		
		button.active = true;
		
		// Each star compares the saved score separately; with thresholds 100, 200, 300 and a score
		// of 250, stars 1 and 2 light. A missing score reads as 0.
		if (PlayerPrefs.GetInt(level + " - Score = ") >= oneStarScore)
        star1.active = true;
        if (PlayerPrefs.GetInt(level + " - Score = ") >= twoStarScore)
        star2.active = true;
        if (PlayerPrefs.GetInt(level + " - Score = ") >= threeStarScore)
        star3.active = true;
		}
		}
	
		public virtual IEnumerator loadLevel () {  
		pauseTimer = false;		// Input locks again, so a held button loads once
		audio.Play();
        PlayerPrefs.SetFloat("PlayerPosX", this.Player.position.x);
        PlayerPrefs.SetFloat("PlayerPosY", this.Player.position.y);
        PlayerPrefs.SetFloat("PlayerPosZ", this.Player.position.z);
        PlayerPrefs.Save();  
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		// Runs two seconds after the fade starts so the fade can finish first.
		Application.LoadLevel(level);
		}
		
		public virtual IEnumerator loadMainMenu () { 
		buttonPressed = true;
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		Application.LoadLevel("MainMenu");
		}
	
		public virtual IEnumerator resetLevel (){  
		
		// Restarting the effect is skipped while it is already playing, so repeated calls don't
		// cut it off.
		if (!resetEffect.particleSystem.isPlaying) {
		resetEffect.particleSystem.Play();
		resetEffect.audio.Play();
		}
		
		yield return new WaitForSeconds (0.5f);  
		// The finished flag is left alone, so the light and bridge stay after a reset.
		PlayerPrefs.SetInt(level + " - Score = ", 0);
		PlayerPrefs.SetInt(level + " - Idols = ", 0); 
		PlayerPrefs.SetInt(level + " - Wax = ", 0);
		PlayerPrefs.SetInt(level + " - Deaths = ", 0); 
		((TextMesh)ScoreDisplay.GetComponent(typeof(TextMesh))).text = ("0");
		((TextMesh)IdolsDisplay.GetComponent(typeof(TextMesh))).text = ("0/10"); 
		((TextMesh)WaxDisplay.GetComponent(typeof(TextMesh))).text = ("0/25");
		((TextMesh)DeathsDisplay.GetComponent(typeof(TextMesh))).text = ("0"); 
		// Earned stars are hidden while the dark stars stay shown.
		star1.active = false;
		star2.active = false;
		star3.active = false;

		}
		
        /// <summary>
        /// Only the player leaving hides the panel.
        /// </summary>
        public virtual void OnTriggerExit (Collider hit) {
	// Hides the same objects OnTriggerEnter shows, plus the earned stars.
	if (hit.tag == "Player") {
		playerInTrigger = false;
		background.transform.active = false;
		title.active = false; 
		ScoreDisplay.active = false; 
		IdolsDisplay.active = false;
		WaxDisplay.active = false; 
		DeathsDisplay.active = false;
		ScoreLabel.active = false; 
		IdolsLabel.active = false; 
		WaxLabel.active = false; 
		DeathsLabel.active = false; 
		star1.active = false;
		star2.active = false;
		star3.active = false;
		stardark1.active = false;
		stardark2.active = false;
		stardark3.active = false;
		button.active = false;
		}
	}
}
