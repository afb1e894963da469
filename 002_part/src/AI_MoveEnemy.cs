using UnityEngine;
using System.Collections;

//Enemy that only walks back and froth
public class AI_MoveEnemy : MonoBehaviour 
{
	public float Speed = 2; //How fast the bat goes back and forth
	public int travelDistance = 2; //How far the bat flies
	public float damage = 25; //How much damage the player or other projectiles take
	public float attackTime = 0.5f; //Cooldown time for the enemy
	public float attackRange = 5; //How for the bat sees the player

	private Vector3 startingPosition; //Where the bat started at the beinging
	private Vector2 velocity; //Which direction the bat is going
	private GameObject player; //The player, finds it at start
	private Player playerScript; //Code associated with the Player
	private bool hasAttacked = false; //If the bat has attacked or not
	private bool Switch = false; //Used for movement
	private RaycastHit hit; //Object used for raycasting detection


	private Vector2 originalVelocity; //Original velocity set, after calculations the velcity.x is reset to originalVelocity.x

	private Transform model;
	
	public void Start ()
	{
		player = GameObject.Find ("Player"); //Find the player
		playerScript = player.GetComponent ("Player") as Player; //Player code
		model = transform.FindChild("Model");
		startingPosition = this.transform.position; //Set the starting position
		velocity.x = Speed; //Velocity of the bat is its speed
		originalVelocity.x = velocity.x; //The velocity is recorded for later use
	}
	
	public void Update () 
	{
		rigidbody.velocity = velocity; //Set rigidbody velocity to velocit valuse
		
		float distance = Vector3.Distance (transform.position, startingPosition); //Always detect how far the bat is from its sopt
		// Same facing-only detection as the shooters. attack sets hasAttacked before its first
		// yield, so repeat starts end at once.
		if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.right, out hit, attackRange) 
		&& hit.collider.gameObject.name == "Player" && velocity.x > 0) StartCoroutine(attack()); //Shoot the fire is the player is infornt of it in a certain range
		else if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z), Vector3.left, out hit, attackRange) 
		&& hit.collider.gameObject.name == "Player" && velocity.x < 0) StartCoroutine(attack()); //Shoot the fire is the player is infornt of it in a certain range
		
		// Switch latches the turn so velocity flips once per pass beyond travelDistance.
		if(distance > travelDistance && Switch == false) //If the bat is too far from its start, then move forward
		{
			Switch = true; //Only detect this one
			velocity.x *= -1; //Reverse the velocity direction
			originalVelocity.x = velocity.x;
			
		}
		else if (distance < travelDistance && Switch == true) Switch = false; //Only have this once too
		
	}
	public IEnumerator attack ()
	{
		if(hasAttacked == false) //If it hasn't shot
		{
			hasAttacked = true; //Enemy is attacking
			// Doubling and then halving keeps the direction even if the enemy turns mid-attack: 2
			// becomes 4, flips to -4, and returns to -2.
			velocity.x = velocity.x*2; //Double the speed while attacking
			model.animation.CrossFade("Sword Enemy Attack Animation", 0.2f);

			// Avoids restarting a sound that is already playing.
			if(audio.isPlaying == false) audio.Play();
			model.particleSystem.Play();

			yield return new WaitForSeconds(attackTime); //Bat cooldown


			velocity.x = velocity.x/2; //Reset the velocity to walking speed
			model.animation.CrossFade("Sword Enemy Walk Animation", 0.2f);
			model.particleSystem.Stop();
			audio.Stop();
			hasAttacked = false; //Bat can shoot again
		}
	}
	public void OnTriggerEnter(Collider hit)
	{
		// Contact during an attack deals full damage, otherwise a quarter, so 25 becomes 6.25. A
		// bullet hit provokes an attack.
		if(hit.gameObject.name == "Player" && hasAttacked == true) playerScript.DamageAmount(damage, false); //If enemy hits player, damage player
		else if(hit.gameObject.name == "Player" && hasAttacked == false) playerScript.DamageAmount(damage/4, false); //If enemy hits player, damage player
		else if(hit.gameObject.name == "Bullet(Clone)") StartCoroutine(attack()); //If projectile hits enemy, enemy attacks

	}
}
