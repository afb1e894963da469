/*
 * Traps the player when they enter the trigger by blocking jumping and movement and setting
 * candleScared. Update then calls escape each frame, where every Jump press uses up one of
 * jumpTimes.
 */
using UnityEngine;

public class GrabHoldCandle : MonoBehaviour {

	public int jumpTimes = 3;

	private int jumpTimesOrig;
	private GameObject player;
	private Player playerScript;
	private bool grabbed;

	void Start () {
		//Player
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");

		//Save State
		jumpTimesOrig = jumpTimes;
	}

	void OnTriggerEnter (Collider hit) {
		if (hit.gameObject.name == "Player") {
			playerScript.CanJump = false;
			playerScript.CantMove = true;
			playerScript.candleScared = true;
			grabbed = true;
		}
	}

	void Update () {
		if (grabbed == true) {
			escape ();
		}
	}

	public virtual void escape () {
		if (Input.GetButtonDown ("Jump")) {
			jumpTimes--;
		}

		// With jumpTimes 3, the third Jump press reaches 0, and the player is freed.
		if (jumpTimes == 0) {
			playerScript.CanJump = true;
			playerScript.CantMove = false;
			playerScript.candleScared = false;
			grabbed = false;
			// Restoring the saved count lets the next grab start with the full number of presses.
			jumpTimes = jumpTimesOrig;
		}
	}
}
