using UnityEngine;
using System.Collections;

public class CompanyScreen : MonoBehaviour {
	
	public AudioSource Music;
	
	private Camera MainCamera;
	
	IEnumerator Start () {
		
		//Main Camera and Screen Stuff
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		Screen.showCursor = false;
		// SendMessage logs an error if the camera has no fadeIn receiver.
		MainCamera.SendMessage("fadeIn");
		audio.Play ();
		
		// After 10 s the main menu loads, the same as skipping.
		yield return new WaitForSeconds(10);
		StartCoroutine(loadNextLevel());
	}
	
	void Update () {
		if (Input.GetButtonDown("Jump") || (Input.GetKeyDown(KeyCode.Escape))) {
			StartCoroutine(loadMainMenu());
		}
	}
	
	// Loads the next level after a brief delay
	IEnumerator loadNextLevel() {
		MainCamera.SendMessage("fadeOut");
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}
	// Loads the main menu after a brief delay
	IEnumerator loadMainMenu() {
		// Lerp clamps t to 1, so t = 2 sets the volume straight to 0.
		audio.volume = Mathf.Lerp(audio.volume, 0, 2);
		MainCamera.SendMessage("fadeOut");
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}
}
