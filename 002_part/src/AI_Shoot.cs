using UnityEngine;
using System.Collections;

//Projectile Shooting AI
public class AI_Shoot : MonoBehaviour 
{
	public GameObject projectile; //Projectil that is shot
	public float projSpeed; //How fast that projectile goes
	public bool lob; //Does the projectile lob up
	public float lobSpeed; //How high it gets lobbed up
	public float fireRate = 1; //How much time between shots


	private Transform shootPosition; //Where the monster shoots projectiles
	private bool canShoot = true; //Make if the musht shoot or not
	private GameObject player; //Finds the player when scene starts
	private Player playerScript; //Gets code from the player
	private RaycastHit hit; //Object used for raycast detection

	public void Start ()
	{
		player = GameObject.Find ("Player"); //Find the player
		playerScript = player.GetComponent ("Player") as Player; //Player code
		shootPosition = transform.FindChild ("Shoot Position"); //Z hshoot position
	}
	
	/// <summary>
	/// canShoot drops before the first yield, so OnTriggerStay on later frames cannot start a
	/// second shot during the cooldown.
	/// </summary>
	public IEnumerator shoot ()
	{
		canShoot = false; //mosnter can't shoot

		audio.Play ();

		GameObject clone = Instantiate(projectile, shootPosition.position, transform.rotation) as GameObject; //Shoot the projectile
	
		shootPosition.particleSystem.Play (); //Play the shoot fire particform
		// A yaw below 100 fires toward -x and a yaw above 100 fires toward +x. At exactly 100, the
		// prefab keeps its own x velocity.
		float headingAngle = Quaternion.LookRotation (transform.forward).eulerAngles.y; //Get the rotation
		if (headingAngle < 100) {
			Vector3 cloneVelocity = clone.rigidbody.velocity;
			cloneVelocity.x = -projSpeed;
			clone.rigidbody.velocity = cloneVelocity;
		} else if (headingAngle > 100) {

			Vector3 cloneVelocity = clone.rigidbody.velocity;
			cloneVelocity.x = projSpeed;
			clone.rigidbody.velocity = cloneVelocity;
		}
		if (lob == true)
		{
			// Gravity is only switched on for lobbed shots; otherwise the prefab's setting stands.
			clone.rigidbody.useGravity = true;
			Vector3 lobVelocity = clone.rigidbody.velocity;
			lobVelocity.y = lobSpeed; //Apply that velocity for lobbing effect
			clone.rigidbody.velocity = lobVelocity;

		}

		yield return new WaitForSeconds (fireRate); //Only be able to shoot certain amounts of time
		canShoot = true; //Shoot again
	}
	
	public void OnTriggerStay (Collider hit)
	{
		// Fires repeatedly while the player stays inside the trigger, at most once per fireRate.
		if (hit.name == "Player" && canShoot == true) {
			StartCoroutine(shoot ()); //If the player comes near that enemy, enemy shoots
		}
	}
}
