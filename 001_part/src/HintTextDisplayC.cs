/*
 * Shows a multi-line hint while the player stands in this trigger and removes it on exit. Start
 * caches the Player script and picks the controller prompt. Entering stops the particle effect,
 * plays audio once, and spawns four text clones at fixed screen positions, one input prompt that
 * matches the player's input mode, and an optional background. Leaving destroys every clone.
 */
using UnityEngine;

public class HintTextDisplayC : MonoBehaviour {

	public ParticleSystem PS;

	public string messageText1;
	public string messageText2;
	public string messageText3;
	private string messageText1_1;
	public GUIText message1;
	public GUIText message2;
	public GUIText message3;
	public GUIText message1_1;
	public GameObject keyboard;
	public GameObject xboxButton;
	public GameObject PS4Button;
	private GameObject button;
	private GUIText Clone1;
	private GUIText Clone1_1;
	private GUIText Clone2;
	private GUIText Clone3;
	private GameObject Clone4;
	private GameObject Clone5;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	public Vector3 hintBackgroundPos = new Vector3(0.5f, 0.195f, -1);
	private bool audioPlayed;
	public Vector3 keyboardPos;
	public Vector3 buttonPos;

	public Vector3 hintBackgroundSize;

	private GameObject player;
	private Player playerScript;

	void Start()
	{
		player = GameObject.Find ("Player");
		playerScript = player.GetComponent<Player> ();
		// The extra text clone reuses the first line's text, placed 0.003 higher on screen.
		messageText1_1 = messageText1;
		// In this code the controller prompt is only ever the Xbox prefab.
		button = xboxButton;
	}

	void OnTriggerEnter (Collider hit)
	{
		// Unity treats destroyed objects as null, so Clone1 reads null after exit and each fresh
		// entry rebuilds the hint.
		if (hit.gameObject.name == "Player" && Clone1 == null)
		{
			PS.Stop();
			if (!audioPlayed)
			{
				audio.Play ();
				audioPlayed = true;
			}
			Clone1 = Instantiate (message1) as GUIText;
			Clone1.text = messageText1;
			Clone1.transform.localPosition = new Vector3(0.5f, 0.71f, -0.25f);
			Clone2 = Instantiate (message2) as GUIText;
			Clone2.text = messageText2;
			Clone2.transform.localPosition = new Vector3(0.5f, 0.658f, -0.25f);
			Clone3 = Instantiate (message3) as GUIText;
			Clone3.text = messageText3;
			Clone3.transform.localPosition = new Vector3(0.5f, 0.612f, -0.25f);

			Clone1_1 = Instantiate (message1_1) as GUIText;
			Clone1_1.text = messageText1_1;
			Clone1_1.transform.localPosition = new Vector3(0.5f, 0.713f, -0.25f);
			
			//Quaternion.identity represents no rotation, equal to calling Quaternion.Euler (0, 0, 0)
			if (keyboard != null && playerScript.keyboardInput)
			{
				Clone4 = Instantiate(keyboard, new Vector3 (keyboardPos.x, keyboardPos.y, keyboardPos.z) , Quaternion.identity) as GameObject;
			}
			if (button != null && !playerScript.keyboardInput)
			{
				Clone5 = Instantiate(button, new Vector3 (buttonPos.x, buttonPos.y, buttonPos.z) , Quaternion.identity) as GameObject;
			}
			if (hintBackground != null)
			{
				// The background sits one unit lower on z than hintBackgroundPos, so the default
				// -1 becomes -2.
				hintClone = Instantiate (hintBackground, new Vector3 (hintBackgroundPos.x, hintBackgroundPos.y, hintBackgroundPos.z - 1), Quaternion.identity) as GUITexture;
				hintClone.transform.localScale = new Vector3 (hintBackgroundSize.x, hintBackgroundSize.y , hintBackgroundSize.z);
			}
		}
	}
	/// <summary>
	/// Destroys each clone made on entry, including the background; Clone4 and Clone5 cover
	/// whichever input prompt was spawned.
	/// </summary>
	void OnTriggerExit ()	
	{
		//when we exit the trigger HINT GAMEOBJECT WHICH IS A PREFAB will be destroyed
		Destroy (Clone1);
		Destroy (Clone1_1);
		Destroy (Clone2);
		Destroy (Clone3);
		Destroy (Clone4);
		//when we exit the trigger HINT KEYBOARD OR CONTROLLER GAMEOBJECT WHICH IS A PREFAB will be destroyed
		Destroy (Clone5);
		Destroy (hintClone);
	}
}
