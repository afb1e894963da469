using UnityEngine;
using System.Collections;

[System.Serializable]
public class AI_Water_Enemy : MonoBehaviour
{
	public float Speed = 2; //The movement speed of the walking enemy.
	public float travelDistance = 2; //How far the walking enemy can walk from its orignal position.
	public float fireRange = 5; //Distance the water enemy can shoot you.
	public float fireRate = 1; //Rate at which the water enemy shoots.
	public float bulletSpeed = 8; //Speed at which water bullet travels.
	public GameObject bullet; //Reference to the bullet.
	public GameObject collisionParticle; //Reference to the particle generation when bullet hits you.
	public GameObject fireTell; //Reference to the particle generation systme telling you where the bullet comes from.
	public int health = 5; //Health of the enemy.
	public GameObject waterDebris; //Reference to the exploding water debris particle.
	public AudioClip waterEnemyHit; //Reference to the sound played when the enemy is hit.
	public GameObject beesWax; //Reference to the beeswax effect.
	GameObject face; //The enemy's face.
	Vector3 startingPosition; //Starting position of the enemy.
	Vector2 velocity; //2 Dimensional movement of water enemy.
	GameObject player; //Player reference.
	bool hasShot; //Boolean to check if water enemy has shot.
	bool Switch; //Boolean to check when ever water enemy is supposed to switch directions.
	RaycastHit hit; //Saves the raycast collision.
	float timeSinceLastCollision; //Time since the water enemy was last collided with the bullet.
	Vector2 originalVelocity; //Original Velocity of the water enemy (used for when enemy stops shooting)
	bool isDead; //If the enemy is dead or not
	bool hitCounted; //Makes sure the enemy only takes 1 health loss per hit.

	void Start ()
	{ 
		player = GameObject.Find("Player"); //Assigns the player game object.
		startingPosition = transform.position; //Assigns the starting position to the current position.
		face = transform.FindChild("Face").gameObject;
		velocity.x = Speed; //Gives the velocity of the enemy walking back and forth.
		originalVelocity.x = velocity.x; //Sets the original velocity.
		Physics.IgnoreCollision(player.collider, this.collider); //Ignores collision between the 2.
	}

	void Update () 
	{
		// Destroy takes effect at the end of the frame, so the rest of Update still runs this
		// once.
		if(health<=0 && !isDead)
		{
			isDead = true; //Sets IsDead to true;	
			transform.particleSystem.loop = false; //Doesn't loop the particles when dead.
			Instantiate(waterDebris, transform.position, transform.rotation);//Instantiates the debris on the enemy when death occurs.
			Instantiate(beesWax, transform.position, Quaternion.identity); //Instantiates the beeswax when death occurs.
			Destroy(gameObject); //Destroys the gameObject.
		}
		// Vector2 converts with z as 0 and velocity.y is never set, so vertical and depth velocity
		// are forced to 0 every frame.
		rigidbody.velocity = velocity; //Makes the rigidbody velocity equal to the velocity.
		float distance = Vector3.Distance(transform.position, startingPosition); //Gets the distance between.
		// Shoots only at a player in front of it. ShootWater sets velocity.x to 0 first, which
		// makes both checks fail and stops new shots during its first wait, before hasShot is set.
		if (Physics.Raycast(transform.position, Vector3.right, out hit, fireRange) && hit.collider.gameObject.name == "Player" &&
		    (velocity.x > 0 )) //If the raycast hit the player is to the right.
			StartCoroutine (ShootWater()); //Initialize the shooting method.
		else if (Physics.Raycast(transform.position, Vector3.left, out hit, fireRange) && hit.collider.gameObject.name == "Player" && (velocity.x < 0 ))
		//If the raycast hit the player is to the left.
		{
			StartCoroutine (ShootWater()); //If player sensed from the left, then the early enemy will shoot at your position.
		}
		// Switch latches the turn so it happens once per excursion instead of every frame while
		// still beyond travelDistance; distance is measured in 3D from the start point, and no
		// turn happens while stopped to shoot.
		if (distance > travelDistance && Switch == false && velocity.x != 0) //If beyond the travel distance, switch directions.
		{
			Switch = true; //enemy has switched directions.
			velocity.x = velocity.x * -1; //Multiply by -1 to go in the other direction.
			// Kept in step so ShootWater resumes in the new direction.
			originalVelocity.x = velocity.x; //Sets the original velocity to the correct one.
		}
		else if (distance < travelDistance && Switch == true && velocity.x != 0) 
			Switch = false; //If the water enemy is back within the travel distance, then switch back.
		if (velocity.x > 0) //Rotates to face the way it's moving.
		{
			face.transform.localEulerAngles = new Vector3(0, 290, 0); //If facing right rotate.
		}
		else if (velocity.x < 0)
		{
			face.transform.localEulerAngles = new Vector3(0, -290, 0); //If facing left, rotate the other way.
		}
	}

	IEnumerator OnTriggerEnter(Collider hit) //Check collision.
	{
		// Instantiated copies get the (Clone) suffix, so only copies of a prefab named Bullet
		// count; hits within .2 seconds of each other count once.
		if (hit.name == "Bullet(Clone)" && !hitCounted) //If the player hits the enemy with the bullet and the enemy hasn't been hit yet.
		{
			hitCounted = true;
			health--; //Take away a health from the enemy.
			Instantiate(collisionParticle, transform.position, transform.rotation); //Instantiate a particle effect when the enemy is hit.
			AudioSource.PlayClipAtPoint(waterEnemyHit, transform.position);
			yield return new WaitForSeconds(.2f);
			hitCounted = false;
		}
	}

	IEnumerator ShootWater() //Shooting function.
	{
		if (hasShot == false) //If the water enemy hasn't shot yet.
		{
			// A full cycle is two fireRate waits: with fireRate 1 the enemy stands still for 2
			// seconds per shot.
			velocity.x = 0; //Makes the enemy stop moving when shooting.
			fireTell.particleSystem.Play(); //Enables the fire tell particle system.
			yield return new WaitForSeconds (fireRate); //Waits for bullet to shoot.
			float distance = Vector3.Distance (transform.position, player.transform.position); //Get the distance between the player and the water enemy.
			GameObject shot = (GameObject)Instantiate (bullet, new Vector3 (transform.position.x, transform.position.y + Random.Range(.15f, .25f), transform.position.z), transform.rotation); //The shot gets added cloned from the enemy.
			collider.enabled = false; //Ignores collision for the water enemy until the player has passed.
			shot.rigidbody.velocity = ((new Vector3(player.transform.position.x, player.transform.position.y + .25f, player.transform.position.z) - transform.position).normalized * bulletSpeed); //The speed of the shot once it is created.
			// Replaces the aimed vertical speed with a small random one between -.05 and .05, so
			// shots travel almost level.
			float newHeight = Random.Range (.05f, -.05f);
			Vector3 shotVelocity = shot.rigidbody.velocity; //Velocity of the shot.
			shotVelocity.y = newHeight; //Difference between the rigidbody's y velocity and the new velocity.
			shot.rigidbody.velocity = shotVelocity; //Assigns the new velocity to the shot.
			hasShot = true; //Keeps the water enemy from shooting again right away.
			audio.pitch = Random.Range (.4f, .6f); //Gives the enemy a random pitch for the shooting sound.
			audio.Play(); //Plays the audio.
			yield return new WaitForSeconds(fireRate); //Another mini-stun so the water enemy doesn't shoot forever in a second.
			collider.enabled = true; //Enables colider properties.
			// Disabling the collider drops the ignore set in Start, so it is set again.
			Physics.IgnoreCollision(player.collider, this.collider); //Don't want the water enemy damaging the player when dead.
			hasShot = false; //Allows the chance for the early enemy to shoot again after it has already shot once.
			velocity.x = originalVelocity.x; //Restores the original velocity to the water enemy.
		}
	}
}
