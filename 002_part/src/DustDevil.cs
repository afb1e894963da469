using UnityEngine;

public class DustDevil : MonoBehaviour {

	public float Speed = 2;
	public int travelDistance = 2;
	public int damageAmount = 25;
	public int throwX = 15;
	public int throwY;

	//Private
	private GameObject player;
	private Player playerScript;
	private int numberrange;
	private Vector3 startingPosition;
	private Vector2 velocity;
	private Vector2 originalVelocity;
	private bool Switch;

	void Start () {
		//Finding GameObject function works BETTER because of memory issues with dragging in the object.
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		
		//Record the starting position
		startingPosition = transform.position;
		
		velocity.x = Speed;
		originalVelocity.x = velocity.x;

	}

	void Update () {
		
		//Move the dust devil back and forth
		rigidbody.velocity = velocity;

		float distanceFromStart = Vector3.Distance (transform.position, startingPosition);
		// Switch lets the direction flip only once per trip past travelDistance, and resets after
		// the devil comes back inside that range. Distance is measured from the start in any
		// direction, so with Speed 2 and travelDistance 2 it swings between 2 units either side of
		// where it began.
		if (distanceFromStart >= travelDistance && Switch == false) {
			Switch = true;
			velocity.x = velocity.x * -1;
			originalVelocity.x = velocity.x;
		} else if (distanceFromStart < travelDistance && Switch == true) {
			Switch = false;
		}
	}
	
	//If player enters the trigger bounds, throw them to a random side and damage them
	void OnTriggerEnter (Collider hit) {
		if (hit.gameObject.name == "Player") {
			// The integer overload excludes the max, so this is 0 or 1 and each side is equally
			// likely.
			numberrange = Random.Range (0, 2);
			if (numberrange == 1) {
				playerScript.trapVelocity.x = throwX;
			} else {
				playerScript.trapVelocity.x = -throwX;
			}
			playerScript.trapVelocity.y = throwY;
			playerScript.DamageAmount (damageAmount, false);
		}	
	}
}
