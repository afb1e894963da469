/*
 * Scrolls the water texture over time and damages the player by damagePercent on entry, with a
 * splash one unit above the player.
 */
using UnityEngine;

public class WaterScrollDamage : MonoBehaviour {

	public float damagePercent = 100;
	public float scrollSpeed = .5f;
	public bool variableSpeed;
	public Transform SplashParticleSystem;
	
	private bool playerCollided = false;
	private float originVolume;
	
	private GameObject player;
	private Player playerScript;
	
	private float offset = 0f;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		if(player != null)
		    playerScript = player.GetComponent("Player") as Player;
		// variableSpeed shifts the speed by up to 0.1 either way, so 0.5 becomes a value between
		// 0.4 and 0.6.
		if(variableSpeed)
		scrollSpeed += Random.Range(-.1f, .1f);
	}
	void Update ()
	{
		// The offset is game time times speed, so a speed of 0.5 at 4 s gives 2, two full texture
		// repeats vertically.
		offset = Time.time * scrollSpeed;

		renderer.material.mainTextureOffset = new Vector2(0f, offset);
	}
	void OnTriggerEnter (Collider other) {
		if (other.name == "Player" && playerCollided == false)
        {
            playerScript.CanDamage = true;
            playerScript.Damage(damagePercent, true);
            playerCollided = true;//prevents additional collisions while the Damage is being done
            if (SplashParticleSystem != null)
                Instantiate(SplashParticleSystem, new Vector3(other.transform.position.x, other.transform.position.y + 1, other.transform.position.z), Quaternion.Euler(90, 0, 0));
        }
	}
	/// <summary>
	/// Any collider leaving resets playerCollided, not only the player.
	/// </summary>
	void OnTriggerExit () {
		playerCollided = false;
	}
}
