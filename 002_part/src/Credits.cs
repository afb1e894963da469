using UnityEngine;
using System.Collections;

public class Credits : MonoBehaviour {
	
	public GameObject stopCredits;
	private Camera MainCamera;
	private bool loading = false;
	
	void Start () {
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		MainCamera.SendMessage("fadeIn");
		Screen.showCursor = false;
	}
	
	void Update () {
		// GetButton is true every frame the button is held, so loading keeps it to one
		// loadMainMenu.
		if(Input.GetButton("Back") && !loading){
			StartCoroutine(loadMainMenu());
		}
	}
	
	void OnTriggerEnter (Collider hit) {
		// This checks object identity, so only that exact object ends the credits.
		if(hit.gameObject == stopCredits && !loading){
			StartCoroutine(loadMainMenu());
		}
	}
	
	IEnumerator loadMainMenu(){
		loading = true;
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		// The music stops only after the 2 s fade.
		audio.Stop();
		Application.LoadLevel("MainMenu");
	}
}
