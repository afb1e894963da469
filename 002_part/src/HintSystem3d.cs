using UnityEngine;

/*
	This script handles the hint in game.

	Pros:
		-Literally gets rid of tutorial.
		-Locked render , trigger works so player doesn't see anything!

	Cons:
		-Lengthy code. This script makes the gameObject into a zoomed in version of the button which you press.
		OnTriggerEnter enables the mesh renderer and loads the texture for the current input.
		In the Update function, pressing the hinted button while in the trigger hides the hint.

 */
public class HintSystem3d : MonoBehaviour {

	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;

	public bool AButton;
	public bool BButton;
	public bool XButton;
	public bool YButton;
	private bool hintDisplayed;

	//Got this so we can check if Player's input is keyboard.
	private GameObject player;
	private Player playerScript;
	private bool buttonPressed;
	private bool playerInTrigger;

	void Start () {
		//Finding GameObject function works BETTER because of memory issues with dragging in the object.
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");

		// The hint stays hidden until the player enters the trigger.
		renderer.enabled = false;
		// Controller input always shows this texture. It is chosen once here.
		button = xboxButton;


	}
	
	// Update is called once per frame
	void Update () {
		// Button presses are checked only while the player is inside the trigger.
		if (playerInTrigger) {
			// Each flag pairs with one input: X with Burn, Y with Push, B with Shoot, A with Jump.
			// A match hides the hint and sets buttonPressed, which stops OnTriggerEnter from
			// showing it again.
			if ( Input.GetButton ("Burn") && XButton) {
				buttonPressed = true;
				renderer.enabled = false;
				// With loop turned off, the particle finishes its current cycle instead of
				// stopping at once.
				transform.FindChild ("Hint Particle").particleSystem.loop = false;
			} else if (Input.GetButton ("Push") && YButton) {
				buttonPressed = true;
				renderer.enabled = false;
				transform.FindChild ("Hint Particle").particleSystem.loop = false;
			} else if (Input.GetButton ("Shoot") && BButton) {
				buttonPressed = true;
				renderer.enabled = false;
				transform.FindChild ("Hint Particle").particleSystem.loop = false;
			} else if (Input.GetButton ("Jump") && AButton) {
				buttonPressed = true;
				renderer.enabled = false;
				transform.FindChild ("Hint Particle").particleSystem.loop = false;
			}
		}
	}

	void OnTriggerEnter (Collider hit) {
		//Just appear and do your magic. 
		if (hit.name == "Player" && hintDisplayed == false && buttonPressed == false) {
			playerInTrigger = true;
			renderer.enabled = true;
			// Keyboard players see the keyboard texture. Everyone else sees the controller texture
			// picked in Start.
			if (playerScript.keyboardInput) {
				renderer.material.mainTexture = keyboardButton;
			} else if (playerScript.keyboardInput == false ) {
				renderer.material.mainTexture = button;
			}
			
		}
	}

	/// <summary>
	/// Only the player leaving the trigger hides the hint.
	/// </summary>
	void OnTriggerExit (Collider hit) {
		if (hit.name == "Player") {
			playerInTrigger = false;
			renderer.enabled = false;
		}
	}

}
