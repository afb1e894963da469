using UnityEngine;
using System.Collections;

public class GivePlayerHP : MonoBehaviour {

	//Public
	public AudioClip collectAudio;
	public int HP = 10;
	public int destroyTimer = 15;
	public GameObject destroyPart;

	//Regular Globals
	private GameObject player;
	private Player playerScript;

	
	/// <summary>
	/// Start runs as a coroutine. If the pickup is not collected within destroyTimer seconds, it
	/// spawns destroyPart and removes itself. Collecting it destroys the object first, which ends
	/// this wait.
	/// </summary>
	IEnumerator Start () {
		//Player
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");

		//Destroy the pickup after the timer runs out
		yield return new WaitForSeconds (destroyTimer);
		Instantiate (destroyPart, transform.position, transform.rotation);
		Destroy (gameObject);
	}

	void OnTriggerEnter (Collider hit) {
		if (hit.gameObject.name == "Player") {
			playerScript.healthCur = playerScript.healthCur + HP;
			//Play the happy effect unless it is already playing
			if (playerScript.CandleHappy.isPlaying == false) {
				playerScript.CandleHappy.Play ();
			}
			// The clip plays at the world origin, not at the pickup.
			AudioSource.PlayClipAtPoint (collectAudio, new Vector3 (0,0,0), 0.9f);
			Instantiate (destroyPart, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
