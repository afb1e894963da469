/*
 * Drives a world-map entrance whose prompt panel pops in and out through one animation clip played
 * forward or backward. Start restores the saved player position, fades the camera in, rewinds the
 * panel to hidden and unlocks input after one second. Entering the trigger plays the clip forward
 * with a sound; while inside, Jump or Return saves the position and loads the level, and Shoot or
 * Escape goes to the main menu. OnGUI scales immediate-mode GUI from a 640 by 400 layout.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WorldMapIntroStory : MonoBehaviour
{

Transform background;
Transform button;
Transform title;
bool playerInTrigger;
bool audioPlayed;
bool keyboardInput = true;
public Texture PCButton;
public Texture XboxButton;
public Texture PS4Button;
Texture Button;
Texture xboxTexture;
Transform UI;

Camera MainCamera;
public string level;
Transform Player;
bool pauseTimer;

public GUISkin skin; 
/// <summary>
/// When true, Update skips the load, menu and input-source checks.
/// </summary>
public bool paused; 
public bool buttonPressed;

private float originalWidth = 640;   // define here the original resolution
private float originalHeight = 400;  // you used to create the GUI contents 
private Vector3 scale;

public virtual IEnumerator Start (){
Button = XboxButton;
 this.Player = GameObject.FindWithTag ("Player").transform;
	    if (PlayerPrefs.HasKey("PlayerPosX"))
        this.Player.position = new Vector3(PlayerPrefs.GetFloat("PlayerPosX", transform.position.x), PlayerPrefs.GetFloat("PlayerPosY", transform.position.y - 0.75f), PlayerPrefs.GetFloat("PlayerPosZ",  transform.position.z - 1)); 

		
		MainCamera = GameObject.FindWithTag ("MainCamera").camera;
		MainCamera.SendMessage("fadeIn");
		UI = transform.FindChild("UI");
		title = UI.transform.FindChild ("Level Title");
		button = UI.transform.FindChild("Button");
		background = UI.transform.FindChild("Background");
		((TextMesh)title.GetComponent(typeof(TextMesh))).text = level;
		
		// Starting at the end with speed -1 plays the popup backwards, so the panel begins hidden.
		UI.animation["Temple Button Popup Animation"].normalizedTime = 1.0f;
	 	UI.animation["Temple Button Popup Animation"].speed = -1.0f;
		UI.animation.Play();
		
		yield return new WaitForSeconds (1);
		pauseTimer = true;
		
		
		
		}
 		
        public virtual void  Update (){
		if (!paused && playerInTrigger){
 		// audioPlayed is set by loadLevel, so a held button loads the level only once.
 		if (!audioPlayed && pauseTimer)
		if (Input.GetButton("Jump") || Input.GetKey(KeyCode.Return))
		StartCoroutine(loadLevel());
		
 		// buttonPressed is set by loadMainMenu, so a held button starts only one menu load.
 		if(!buttonPressed)
 		if(Input.GetButton("Shoot") || Input.GetKey(KeyCode.Escape))
 		StartCoroutine(loadMainMenu());
 		
    if (Input.GetButton("Move Left") || Input.GetButton("Move Right"))
    keyboardInput = true;
    else if (Input.GetAxis("Horizontal") < -0.8f  ||  Input.GetAxis("Horizontal") > 0.8f)
    keyboardInput = false;
  }
    
    // This texture update runs every frame regardless of pause or trigger.
    if (keyboardInput)
    button.renderer.material.mainTexture = PCButton;
    else
    button.renderer.material.mainTexture = Button;
	}
		 public virtual void OnTriggerEnter (Collider hit){
	if (hit.tag == "Player") {
		playerInTrigger = true;
		// Rewinding to 0 with speed 1 plays the same clip forward to show the panel.
		UI.animation["Temple Button Popup Animation"].normalizedTime = 0f;
	 	UI.animation["Temple Button Popup Animation"].speed = 1f;
		UI.animation.Play();
		
		audio.Play();
		}
		}
	
		public virtual IEnumerator loadLevel () {  
		audioPlayed = true;
		audio.Play();
		PlayerPrefs.SetFloat("PlayerPosX", this.Player.position.x);
        PlayerPrefs.SetFloat("PlayerPosY", this.Player.position.y);
        PlayerPrefs.SetFloat("PlayerPosZ", this.Player.position.z);
        PlayerPrefs.Save();  
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		Application.LoadLevel(level);
		}
		
		public virtual IEnumerator loadMainMenu () { 
		buttonPressed = true;
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		Application.LoadLevel("MainMenu");
		}
	
		public virtual void OnTriggerExit (Collider hit) {
		if (hit.tag == "Player") {
		playerInTrigger = false;
		UI.animation["Temple Button Popup Animation"].normalizedTime = 1.0f;
	 	UI.animation["Temple Button Popup Animation"].speed = -1.0f;
		UI.animation.Play();
		}
		}
		
			public virtual void OnGUI() {   
    // assign the skin to the GUI 
    GUI.skin = skin; 
    
    // Screen size over the 640 by 400 base gives the scale; at 1280 by 800 both factors are 2.
    scale.x = Screen.width/originalWidth; // calculate hor scale
	scale.y = Screen.height/originalHeight; // calculate vert scale
	scale.z = 1;
	// substitute matrix - only scale is altered from standard
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

	}		
}
