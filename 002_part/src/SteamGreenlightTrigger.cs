/*
 * Runs a trigger zone that offers to open a Steam community page. Start puts the player back at a
 * saved position if the PlayerPosX key exists, fades the camera in, and hides the "Level Title"
 * and "Button" children. Entering the trigger shows them, and leaving hides them again. While the
 * player is inside, Update opens the page on Jump or Return. Anywhere in the scene, Shoot or
 * Escape fades out and loads the main menu, and the button sprite switches between keyboard and
 * gamepad textures depending on the last input used.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SteamGreenlightTrigger : MonoBehaviour {
	private Transform title;
	private Transform button;
	private bool playerInTrigger = false;
	private bool keyboardInput = true;
	private Texture xboxTexture;
	private Camera MainCamera;
	private Transform Player;
	private bool steamOpened = false;
	private bool buttonPressed = false;
	
	public Texture keyboardTexture;
	
	public virtual void Start () {
		Player = GameObject.FindWithTag("Player").transform;
		// The Y and Z defaults, 0.75 below and 1 behind this object, are used only when PlayerPosX
		// is saved but that axis key is not.
		if (PlayerPrefs.HasKey("PlayerPosX"))
			 Player.position = new Vector3 (PlayerPrefs.GetFloat("PlayerPosX", transform.position.x), PlayerPrefs.GetFloat("PlayerPosY", transform.position.y - .75f), PlayerPrefs.GetFloat("PlayerPosZ", transform.position.z - 1));
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		MainCamera.SendMessage("fadeIn");
		
		//Get children
		title = transform.FindChild("Level Title");
		button = transform.FindChild("Button");
		
		//Start all sub components as inactive
		title.active = false;
		button.active = false;
		
		//Set the default texture for the button sprite
		xboxTexture = button.renderer.material.mainTexture;
	}
	
	public virtual void Update () {
		// steamOpened keeps a held Jump or Return from opening the page every frame. It is cleared
		// again on the next trigger entry.
		if ((playerInTrigger) && (!steamOpened))
		{
			if ((Input.GetButton("Jump")) || (Input.GetKey(KeyCode.Return)))
			{
				loadSteamURL();
			}
		}
		// buttonPressed is set inside loadMainMenu, so only one fade-and-load coroutine is
		// started.
		if (((Input.GetButton("Shoot")) || (Input.GetKey(KeyCode.Escape))) && (!buttonPressed)) 
		{
			StartCoroutine(loadMainMenu());
		}
		//Input Checker for Button Animation
		if ((Input.GetButton("Move Right")) || (Input.GetButton("Move Left")))
		{
			keyboardInput = true;
		}
		else if ((Input.GetAxis("Horizontal") < -0.8f) || (Input.GetAxis("Horizontal") > 0.8f))
		{
			keyboardInput = false;
		}
		
		//Set texture depends on if keyboard is being used
		if (keyboardInput == true)
		{
			button.renderer.material.mainTexture = keyboardTexture;
		}
		else
		{
			button.renderer.material.mainTexture = xboxTexture;
		}
	}
	
	//On trigger enter, show the title and button
	public virtual void OnTriggerEnter (  Collider hit  ) {
		if (hit.tag == "Player") {
			playerInTrigger = true;
			title.active = true;
			button.active = true;
			steamOpened = false;
		}
	}
	
	public virtual void loadSteamURL (  ) {
		steamOpened = true;
		Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/?id=GREENLIGHT_ITEM_ID");
	}
	
	public virtual IEnumerator loadMainMenu (  ) {
		buttonPressed = true;
		// The two-second wait lets the camera's fadeOut play before the scene changes.
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel("MainMenu");
	}
	
	
	//Checks for trigger exit, quick killswitch
	public virtual void OnTriggerExit (  Collider hit  ) {
		if (hit.tag == "Player") {
		playerInTrigger = false;
		title.active = false;
		button.active = false;
		}
	}
}
