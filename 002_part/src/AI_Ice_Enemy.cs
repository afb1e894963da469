using UnityEngine;
using System.Collections;

//Monster that shoots ice if player is within range
public class AI_Ice_Enemy : MonoBehaviour 
{
	public float Speed = 2; //How fast the bat goes back and forth
	public int HP = 3;
	public int travelDistance = 2; //How far the bat flies
	public float fireRange = 5; //How far the bat can see the player and shoot at
	public float fireRate = 1; //How much time between shots
	public float bulletSpeed = 8; //How fast the bullet travels
	
	public GameObject bullet; //The fire projectile
	public GameObject collisionParticle; //The particles that play at player collision
	public GameObject fireTell; //Particles that play before the bationexplodes
	public GameObject iceBlock;    // The ice that appears when the player touches the enemy

	public ParticleSystem hitParticle; //Particles that play ewhen health goes down
	public GameObject destroyParticle; //Particles when bat dies

	public GameObject beesWax; //Collencabl when enemies die

	private GameObject face;
	private bool iceEnemyIsDead = false; //If the bat s dead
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

	private Transform playerModel;
	
	public void Start ()
	{
		player = GameObject.Find ("Player"); //Find the player
		playerScript = player.GetComponent ("Player") as Player; //Player code
		// Needs a "Candle Character" child on the player and a "Face" child on this object.
		playerModel = player.transform.FindChild("Candle Character");
		face = transform.FindChild ("Face").gameObject;
		startingPosition = this.transform.position; //Set the starting position
		velocity.x = Speed; //Velocity of the bat is its speed
		originalVelocity.x = velocity.x; //The velocity is recorded for later use
		
		Physics.IgnoreCollision (player.collider, this.collider); //Ignore collision when the bat bounces aorund
	}
	
	public void Update () 
	{
		scale = transform.localScale.x; //Set the scale from the transforms scale
		
		rigidbody.velocity = velocity; //Set rigidbody velocity to velocit valuse
		
		float distance = Vector3.Distance (transform.position, startingPosition); //Always detect how far the bat is from its sopt
		if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.right, out hit, fireRange) 
		   && hit.collider.gameObject.name == "Player" && velocity.x > 0) StartCoroutine(ShootIce()); //Shoot the fire is the player is infornt of it in a certain range
		else if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.left, out hit, fireRange) 
		         && hit.collider.gameObject.name == "Player" && velocity.x < 0) StartCoroutine(ShootIce()); //Shoot the fire is the player is infornt of it in a certain range
		
		// The nonzero check stops a paused enemy from turning. A flip during a shot would copy 0
		// into originalVelocity, and the enemy would stay still after firing.
		if(distance > travelDistance && Switch == false && velocity.x != 0) //If the bat is too far from its start, then move forward
		{

			Switch = true; //Only detect this one
			velocity.x *= -1; //Reverse the velocity direction
			originalVelocity.x = velocity.x;
		} 
		else if (distance < travelDistance && Switch == true && velocity.x != 0) Switch = false; //Only have this once too
		
		
		if(velocity.x > 0) face.transform.localEulerAngles = new Vector3(0, 290, 0); //Set the buns face weith flipping or not
		else if (velocity.x < 0) face.transform.localEulerAngles = new Vector3(0, -290, 0);
		
		// HP only drops from bullet hits. The death particles and the dropped beesWax spawn once,
		// then the enemy is destroyed.
		if(HP <= 0) //When health runs out
		{
			if(iceEnemyIsDead == false)
			{
				GameObject destroy = Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;
				iceEnemyIsDead = true;
			}
			if(iceEnemyIsDead == true) 
			{
				Instantiate(beesWax, this.transform.position, Quaternion.identity);
				Destroy(gameObject); //When health 0, then destroy
			}
		}
	}

	/// <summary>
	/// Bullets are matched by name, since Unity names instantiated copies with "(Clone)". Each
	/// bullet removes 1 HP and 0.05 of scale. With HP 3 and scale 1, the third hit leaves scale
	/// 0.85 and the enemy dies on the next Update.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Bullet(Clone)") {
			hit.particleSystem.Stop();
			Destroy (hit.gameObject);
			HP--;
			transform.localScale -= new Vector3 (0.05f, 0.05f, 0.05f);
			audio.pitch = 1;
			audio.Play();
			transform.FindChild("Model").animation.Play("Ice Monster Hit Animation");
			hitParticle.Play ();

			// The hit animation plays for a quarter second before blending back to the idle one.
			yield return new WaitForSeconds(0.25f);

			transform.FindChild("Model").animation.CrossFade("Ice Monster Animation", 0.25f);
		}
		else if(hit.gameObject.name == "Player")
		{
			// Touching the player freezes it and encases it in an ice block. The block is sized
			// from the candle model and parented to the player so it follows.
			playerScript.CantMove = true;
			playerScript.CanJump = false;
			playerScript.candleScared = true;
			GameObject iceBlockClone = Instantiate(iceBlock, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z), player.transform.rotation) as GameObject;
			// A model scale of 20 gives a block 0.9 wide and deep and 1.0 tall.
			iceBlockClone.transform.localScale = new Vector3(playerModel.transform.localScale.x * 0.045f, playerModel.transform.localScale.y * 0.05f, playerModel.transform.localScale.z * 0.045f);
			iceBlockClone.transform.parent = player.transform;

		}
	}

	public IEnumerator ShootIce ()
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
			// Shot speed grows with distance, then y is replaced by a fixed lob of 7.
			shot.rigidbody.velocity = (new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z) - transform.position).normalized * bulletSpeed * distance; //Wiht that projetile shoot it forward
			Vector3 shotVelocity = shot.rigidbody.velocity;
			shotVelocity.y = 7; //Shoot it with a lob
			shot.rigidbody.velocity = shotVelocity;
			hasShot = true;
			// Pitched higher than the fire enemy's shot.
			audio.pitch = Random.Range(2.0f, 2.5f);
			audio.Play(); //Play sound
			yield return new WaitForSeconds(fireRate); //Bat cooldown
			// IgnoreCollision is applied again right after the collider comes back on.
			collider.enabled = true; //Turn on bat collider
			Physics.IgnoreCollision (player.collider, this.collider); //Ignore bat and player collider
			velocity.x = originalVelocity.x; //Reset the velocity by using the original velocity
			hasShot = false; //Bat can shoot again
		}
	}
}
