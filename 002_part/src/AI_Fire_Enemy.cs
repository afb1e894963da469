using UnityEngine;
using System.Collections;

//Bat MOnster that shoots fire if player is within range
public class AI_Fire_Enemy : MonoBehaviour 
{
	public float Speed = 2; //How fast the bat goes back and forth
	public int travelDistance = 2; //How far the bat flies
	public float fireRange = 5; //How far the bat can see the player and shoot at
	public float fireRate = 1; //How much time between shots
	public float bulletSpeed = 8; //How fast the bullet travels

	public GameObject bullet; //The fire projectile
	public GameObject collisionParticle; //The particles that play at player collision
	public GameObject fireTell; //Particles that play before the bationexplodes

	public ParticleSystem hitParticle; //Particles that play ewhen health goes down
	public GameObject destroyParticle; //Particles when bat dies

	private GameObject face;
	private GameObject head; //Head object that rotates and aims
	private bool EnemyIsDead = false; //If the bat s dead
	private float scale; //Scale of the bat

	private Vector3 startingPosition; //Where the bat started at the beinging
	private Vector2 velocity; //Which direction the bat is going
	private GameObject player; //The player, finds it at start
	private Player playerScript; //Code associated with the Player
	private bool hasShot = false; //If the bat has shot or not
	private bool Switch = false; //Used for movement
	private RaycastHit hit; //Object used for raycasting detection

	private float timeSinceLastCollision; //Timer n seconds ofr collisioin
	private Vector2 originalVelocity; //Original velocity set, after calculations the velcity.x is reset to originalVelocity.x

	public void Start ()
	{
		// Start needs an object named "Player" with a Player component and a collider, plus a
		// "Head" child holding "Face". If any is missing, this code throws here.
		player = GameObject.Find ("Player"); //Find the player
		playerScript = player.GetComponent ("Player") as Player; //Player code
		head = transform.FindChild ("Head").gameObject; //Find the head object
		face = head.transform.FindChild ("Face").gameObject;
		startingPosition = this.transform.position; //Set the starting position
		velocity.x = Speed; //Velocity of the bat is its speed
		originalVelocity.x = velocity.x; //The velocity is recorded for later use

		// Reapplied in ShootFire once the bat's collider is turned back on after a shot.
		Physics.IgnoreCollision (player.collider, this.collider); //Ignore collision when the bat bounces aorund
	}
	
	public void Update () 
	{
		scale = transform.localScale.x; //Set the scale from the transforms scale

		rigidbody.velocity = velocity; //Set rigidbody velocity to velocit valuse
	
		float distance = Vector3.Distance (transform.position, startingPosition); //Always detect how far the bat is from its sopt
		// Rays start 0.5 below the centre, and only the ray matching the travel direction can
		// trigger a shot. This check runs every frame the player is in sight, and the hasShot
		// guard makes extra starts end at once.
		if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.right, out hit, fireRange) 
		&& hit.collider.gameObject.name == "Player" && velocity.x > 0) StartCoroutine(ShootFire()); //Shoot the fire is the player is infornt of it in a certain range
		else if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.left, out hit, fireRange) 
		&& hit.collider.gameObject.name == "Player" && velocity.x < 0) StartCoroutine(ShootFire()); //Shoot the fire is the player is infornt of it in a certain range

		// Switch latches the turn so velocity flips once per pass beyond travelDistance and rearms
		// only back inside it. With travelDistance 2, the bat turns on the first frame it is past
		// 2 units from its start.
		if(distance > travelDistance && Switch == false && velocity.x != 0) //If the bat is too far from its start, then move forward
		{
			Switch = true; //Only detect this one
			velocity.x *= -1; //Reverse the velocity direction
			// This makes ShootFire restore the new direction after a shot, not the old one.
			originalVelocity.x = velocity.x;
		
		}
		else if (distance < travelDistance && Switch == true) Switch = false; //Only have this once too


		if(velocity.x > 0) face.transform.localEulerAngles = new Vector3(0, 290, 0); //Set the buns face weith flipping or not
		else if (velocity.x < 0) 
		face.transform.localEulerAngles = new Vector3(0, -290, 0);


		//Bunmon Health is set based on the scale
		if(scale <= 0.65f) //Make mosnter smalelr to make it dive health
		{
			// Scale is read every frame. At 0.65 or below, the death particles spawn once and the
			// bat is destroyed.
			if(EnemyIsDead == false)
			{
				GameObject destroy = Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				EnemyIsDead = true;
			}
			if(EnemyIsDead == true) Destroy(gameObject); //When health 0, then destroy
		}
	}
	public IEnumerator ShootFire ()
	{
		if(hasShot == false) //If it hasn't shot
		{
			// With x at 0, neither ray check passes, so no further shots start during the wait
			// even though hasShot is not yet set.
			velocity.x = 0;
			yield return new WaitForSeconds(0.25f); //Wait a short time
			float distance = Vector3.Distance(transform.position, player.transform.position);
			GameObject shot = Instantiate(bullet, new Vector3(transform.position.x, transform.position.y + Random.Range(0.15f, 0.25f), transform.position.z), transform.rotation) as GameObject; //Shoot a fire ball
			collider.enabled = false; //Don't want bat colliding with projectiles
			// Shot speed grows with distance, then y is replaced by a fixed lob. A player 4 units
			// straight to the right with bulletSpeed 8 gives (32, 0, 0), then (32, 7, 0).
			shot.rigidbody.velocity = (new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z) - transform.position).normalized * bulletSpeed * distance; //Wiht that projetile shoot it forward
			Vector3 shotVelocity = shot.rigidbody.velocity;
			shotVelocity.y = 7; //Shoot it with a lob
			shot.rigidbody.velocity = shotVelocity;
			hasShot = true;
			audio.pitch = Random.Range(0.4f, 0.6f);
			audio.Play(); //Play sound
			// The bat's collider stays off for the whole cooldown.
			yield return new WaitForSeconds(fireRate); //Bat cooldown
			collider.enabled = true; //Turn on bat collider
			Physics.IgnoreCollision (player.collider, this.collider); //Ignore bat and player collider
			velocity.x = originalVelocity.x; //Reset the velocity by using the original velocity
			hasShot = false; //Bat can shoot again
		}
	}
}
