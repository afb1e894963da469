/*
 * Makes a doorway the player can travel through. While the player stands in the trigger a button
 * hint pops up, and the matching directional input fades the camera out, moves the player to
 * templePosition and fades back in. An entrance responds to one direction and an exit to the
 * opposite one, and a cave entrance can also release bats once per visit. Leaving the trigger
 * plays the hint backwards and clears the per-visit flags.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TorchTempleEntrance : MonoBehaviour
{
	public virtual void Start()
	{
		soundplayed = false;
		MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		camScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
		// The camera's own smoothing time is saved so it can be restored after each trip.
		camSpeed = camScript.smoothTime;
		camSpeedTemp = 0.2f;
		hint = transform.FindChild("Button");
		// Playing from the end at speed -1 runs the popup animation backwards, so the hint rests
		// at the animation's start rather than its end.
		hint.animation["Temple Button Popup Animation"].normalizedTime = 1f;
		hint.animation["Temple Button Popup Animation"].speed = -1f;
		hint.animation.Play();
		if (transform.name == "Cave Entrance") bats = transform.FindChild("Bats");
		button = xboxButton;
	}

	public virtual IEnumerator OnTriggerStay(Collider hit)
	{
		// Runs on every physics step while a collider stays inside, and because it is a coroutine
		// a pause below delays only the rest of that call, not later steps.
		if (hit.gameObject.name == "Player" && Clone1 == null) 
		{
			// animPlayed limits the popup and its sound to once per visit, and OnTriggerExit
			// clears it.
			if (!animPlayed) 
			{
				animPlayed = true;
				hint.animation["Temple Button Popup Animation"].normalizedTime = 0;
				hint.animation["Temple Button Popup Animation"].speed = 1f;
				hint.animation.Play();
				transform.audio.Play();
			}
			if (transform.name == "Cave Entrance" && !batsReleased && releaseBats) 
			{
				batsReleased = true;
				audio.PlayOneShot(batSound);
				bats.particleSystem.Play();
				// The bats emit for 1.5 seconds, and the texture update and travel checks of this
				// call wait until that ends.
				yield return new WaitForSeconds(1.5f);
				bats.particleSystem.Stop();
			}
			// The hint texture follows the player's current input mode on every step.
			if (playerScript.keyboardInput) hint.renderer.material.mainTexture = keyboardButton; else if (!playerScript.keyboardInput) hint.renderer.material.mainTexture = button;
		}
		// An entrance reacts to Vertical below -0.8, the Move Up button or Dpad Vert equal to 1,
		// and soundplayed, read through Boo's truthiness, stops a second trip from starting while
		// this one runs.
		if (entrance && hit.gameObject.name == "Player") if (Input.GetAxis("Vertical") < -0.8f || Input.GetButton("Move Up") || Input.GetAxis("Dpad Vert") == 1) if (!RuntimeServices.ToBool(soundplayed)) 
		{
			soundplayed = true;
			playerScript.GameOver = true;
			playerScript.CanDamage = false;
			// smoothTime 0 makes the camera snap to the new spot. Afterwards it is set back to
			// camSpeed, read in Start.
			camScript.smoothTime = 0;
			MainCamera.SendMessage("fadeOut");
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Object.Destroy(Clone1);
			UnityEngine.Object.Destroy(Clone2);
			UnityEngine.Object.Destroy(Clone3);
			UnityEngine.Object.Destroy(Clone4);
			UnityEngine.Object.Destroy(hintClone);
			// The move happens half a second after the fade out starts and before the fade in.
			hit.transform.position = templePosition.transform.position;
			yield return new WaitForSeconds(0.5f);
			MainCamera.SendMessage("fadeIn");
			camScript.smoothTime = camSpeed;
			playerScript.GameOver = false;
			playerScript.CanDamage = true;
			soundplayed = false;
		}
		// An exit reacts to the opposite input, Vertical above 0.8, Move Down or Dpad Vert equal
		// to -1, and the trip is otherwise the same.
		if (!entrance && hit.gameObject.name == "Player") if (Input.GetAxis("Vertical") > 0.8f || Input.GetButton("Move Down") || Input.GetAxis("Dpad Vert") == -1) if (!RuntimeServices.ToBool(soundplayed)) 
		{
			soundplayed = true;
			playerScript.GameOver = true;
			playerScript.CanDamage = false;
			camScript.smoothTime = 0;
			MainCamera.SendMessage("fadeOut");
			yield return new WaitForSeconds(0.5f);
			UnityEngine.Object.Destroy(Clone1);
			UnityEngine.Object.Destroy(Clone2);
			UnityEngine.Object.Destroy(Clone3);
			UnityEngine.Object.Destroy(Clone4);
			UnityEngine.Object.Destroy(hintClone);
			hit.transform.position = templePosition.transform.position;
			yield return new WaitForSeconds(0.5f);
			MainCamera.SendMessage("fadeIn");
			camScript.smoothTime = camSpeed;
			playerScript.GameOver = false;
			playerScript.CanDamage = true;
			soundplayed = false;
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.gameObject.name != "Player") return;
		if (transform.name == "Cave Entrance") batsReleased = false;
		animPlayed = false;
		// Runs the popup backwards from its end, as Start does.
		hint.animation["Temple Button Popup Animation"].normalizedTime = 1f;
		hint.animation["Temple Button Popup Animation"].speed = -1f;
		hint.animation.Play();
		UnityEngine.Object.Destroy(Clone1);
		UnityEngine.Object.Destroy(Clone2);
		UnityEngine.Object.Destroy(Clone3);
		UnityEngine.Object.Destroy(Clone4);
		UnityEngine.Object.Destroy(hintClone);
	}

	public Transform templePosition;

	public Texture keyboardButton;

	public Texture xboxButton;

	public Texture PS4Button;

	private Texture button;

	private GUIText Clone1;

	private GUIText Clone2;

	private GUITexture Clone3;

	private GUITexture Clone4;

	public GUITexture hintBackground;

	public bool entrance = true;

	private object soundplayed;

	private GUITexture hintClone;

	private Camera MainCamera;

	private float camSpeed;

	private float camSpeedTemp;

	private Transform bats;

	private bool batsReleased;

	private bool animPlayed;

	public AudioClip batSound;

	public bool releaseBats;

	private GameObject player;

	private Player playerScript;

	private CameraAttributes camScript;

	private Transform hint;
}
