using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireballHorizontalNew : MonoBehaviour
{ 
	// Contains instructions for the spawning of new fireballs. This script
	// allows for several variables that determine how fast they spawn, 
	// degree of randomness of spawn, how far away fireballs can be spawned
	// from the player, and the speed of the fireballs.
	
	public GameObject fireball;
	public float Speed = 4;
	public float spawnTimer = 1.0f;
	public float timerVariance = 1.0f;
	public float spawnRange = 30;
	private Transform spawnPoint;
	private float nextSpawn;	
	private float audioVolOriginal;
	private bool volumeUp = false;
	private GameObject fireballClone;
	private bool fireballDisappear;
	private Transform fireballSwirl;
	
	// Added to optimize script for iPad
	private GameObject player;
	private Player playerScript;
	private float playerRange;
	private bool shootFireball = true;
	private float currentPlayerRange;
	
	public void Start ()
	{
		// Added to optimize script for iPad
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		
		// So the fireballs can spawn after the Player
		spawnPoint = transform.FindChild("Spawn Point");
	}
	
	public void Update()
	{		
		// Added to optimize script for iPad
		currentPlayerRange = Vector3.Distance(transform.position, player.transform.position);
		
		// If the current range is less than the spawn range and we can easily create a new fireball...
		if (shootFireball && currentPlayerRange < spawnRange)
			StartCoroutine (createFireball());
	}
	
	
	// Applies velocity to the new fireball clone.
	public IEnumerator createFireball()
	{
		// This is cleared before the first wait so the next Update cannot start a second coroutine
		// during the 0.25 s delay.
		shootFireball = false;
		spawnPoint.particleSystem.Play();
		
		// Wait a little for new fireball.
		yield return new WaitForSeconds(0.25f);
		
		// Create a fireball shooting in the correct direction.
		fireballClone = (GameObject)Instantiate(fireball, new Vector3 (spawnPoint.position.x, spawnPoint.position.y, 
				spawnPoint.position.z), transform.rotation);

		// Flip the image if moving the other direction.
		if (Speed >= 0)
			fireballClone.transform.particleSystem.startRotation = 0;
		else
			fireballClone.transform.particleSystem.startRotation = 3.14f;

		// Only x is replaced, so the clone keeps its prefab's y and z velocity.
		Vector3 velocity = fireballClone.rigidbody.velocity;
		velocity.x = Speed;
		fireballClone.rigidbody.velocity = velocity;
		
		// Wait the spawn timer amount.
		yield return new WaitForSeconds (spawnTimer);
		
		// Allows script to create fireball again.
		shootFireball = true;
	}
}
