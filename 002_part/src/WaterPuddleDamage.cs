/*
 * A puddle trigger that damages the player by damagePercent on entry and spawns splash effects for
 * the player and most other entering objects.
 */
using UnityEngine;

public class WaterPuddleDamage : MonoBehaviour {

	public float damagePercent = 100;
	public Transform SplashParticleSystem;
	
	private bool playerCollided = false;
	private float originVolume;
	
	private GameObject player;
	private Player playerScript;

	void Start () {
		player = GameObject.Find("Player");
		if(player != null)
		    playerScript = player.GetComponent("Player") as Player;
	}
	
	void OnTriggerEnter (Collider other) {
	    // Anything tagged Boat neither takes damage nor splashes. A player entering while
	    // playerCollided is still set skips the damage and falls to the else branch, so it gets
	    // only the lower splash.
	    if (other.transform.tag != "Boat")
        {
            if (other.name == "Player" && playerCollided == false)
            {
                playerScript.CanDamage = true;
                playerScript.Damage(damagePercent, true);
                playerCollided = true;//prevents additional collisions while the Damage is being done
                if (SplashParticleSystem != null)
                    Instantiate(SplashParticleSystem, new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z), Quaternion.Euler(90, 0, 0));

            }
            else if (other.name != "Rain Collision(Clone)" && SplashParticleSystem != null)      //create particles but not for the rain
                    Instantiate(SplashParticleSystem, new Vector3(other.transform.position.x, other.transform.position.y - 0.25f, other.transform.position.z), Quaternion.Euler(90, 0, 0));
        }
	}
	/// <summary>
	/// Any collider leaving resets playerCollided, not only the player.
	/// </summary>
	void OnTriggerExit () {
		playerCollided = false;
	}
}
