using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireballNew : MonoBehaviour
{ 
	// Contains instructions for the spawning of new fireballs. This script
	// allows for several variables that determine how fast they spawn, 
	// degree of randomness of spawn, how far away fireballs can be spawned
	// from the player, and the speed of the fireballs.
	
	public GameObject fireball;
	public float Speed = 4;
	public float spawnTimer = 1.0f;
	public float timerVariance = 1.0f;
	public Transform spawnPoint;
	private float nextSpawn;	
	private float audioVolOriginal;
	private bool volumeUp = false;
	private GameObject fireballClone;
	private bool fireballDisappear;
	private Transform fireballSwirl;
	
	public virtual void Start()
	{
		// So the fireballs can spawn after the Player
		fireballSwirl = transform.FindChild("Spawn Point");
	}
	
	public virtual void Update()
	{		
		// if spawn timer has passed then spawn and apply velocity to a fireball
		if (Time.time >= nextSpawn)
		{			
			// Each coroutine waits 0.25 s before instantiating, so they overlap whenever the
			// interval is shorter than that.
			StartCoroutine (createFireball());
			
			// generate next spawn randomly
			nextSpawn = Time.time + Random.Range(spawnTimer/timerVariance, spawnTimer);	
		}
	}
	
	
	// Applies velocity to the new fireball clone.
	public virtual IEnumerator createFireball()
	{
		// fireballSwirl only plays the spawn effect. The clone appears at spawnPoint.
		fireballSwirl.particleSystem.Play();
		
		// Wait a little for new fireball.
		yield return new WaitForSeconds(0.25f);
		
		// Create a fireball shooting in the correct direction.
		fireballClone = (GameObject) Instantiate(fireball, new Vector3 (spawnPoint.position.x, spawnPoint.position.y, 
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
	}
}
