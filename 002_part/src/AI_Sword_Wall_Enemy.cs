using UnityEngine;
using System.Collections;
/* This is the sword wall enemy class which attacks once touched.
 * After the attack all the swords do a check to ensure the player
 * does not trigger it again by sitting on the wall.
 * 
 */
public class AI_Sword_Wall_Enemy : MonoBehaviour {
	
	private GameObject player;
	private Transform sword;
	private bool hasReset = true;
	private bool playerLeft = true;
	private Player playerScript;
	public float damage = 25;
	public float downTime = 1; // sets down time of the sword wall
	
	void Start () {
		player = GameObject.Find("Player"); //grabs the player
		playerScript = player.GetComponent("Player") as Player; //gets the player script
		sword = transform.parent.FindChild ("Sword"); //grabs the sword component
	}
	/// <summary>
	/// Unity runs this as a coroutine, so the waits below span frames. The flags stop overlapping
	/// attacks.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider hit){
		//Triggers the sword wall. This will count for a player or a bullet.
		if ((hit.gameObject.name == "Player") || (hit.gameObject.name == "Bullet(Clone)")) {
			// once the sword is ready to attack and the player has left it ready to attack
			// again, this sets off the chain of events
			// so the sword doesn't hit again when it should be down
			if ((hasReset == true) && (playerLeft == true) && !(transform.parent.animation.isPlaying)){
				//sets it so the player has not left and the sword wall has not finish resetting
				playerLeft = false;  
				// With downTime 1, the wall can strike again no sooner than 2 s after the hit, and
				// only once a player or bullet has exited.
				hasReset = false;
				audio.Play();
				sword.particleSystem.Play();
				sword.light.enabled = true;
				
				transform.parent.animation.Play("Sword Wall Attack Animation"); //plays the attack animation
				yield return new WaitForSeconds (downTime); //waits before reseting
				transform.parent.animation.Play("Sword Wall Reset Animation"); //plays the reset animation
				// Effects stay on for one second after the reset animation starts.
				yield return new WaitForSeconds (1);
				sword.particleSystem.Stop();
				sword.light.enabled = false;
				hasReset = true;
			}
		}
	}
	void OnTriggerExit(Collider hit){
		//tell the sword the player has left the wall to prevent from dealing
		//multiple hits on the same trigger
		if ((hit.gameObject.name == "Player") || (hit.gameObject.name == "Bullet(Clone)")) {
			
			// Any player or bullet leaving re-arms the wall, not only the one that set it off.
			playerLeft = true;	
		}
	}
}
