using UnityEngine;

[System.Serializable]
public class TNTBalloonAnimate : MonoBehaviour {
	public float Speed = 2;
	public int travelDistance = 2;
	private Vector3 startingPosition;
	private Vector2 velocity;
	private bool Switch = false;
	private float animationSpeed;
	private Vector2 originalVelocity;
	
	public virtual void Start() {
		//Set animation to a random value
		animationSpeed = Random.Range(0.25f, 0.5f);
		
		// Slow
		animation["TNT Balloon Animation"].speed = animationSpeed;
		
		//Start the Balloon
		animation.Play("TNT Balloon Animation");
		
		// Save the Balloon's Current Position
		startingPosition = transform.position;
		
		// Set Initial Velocity
		velocity.y = Speed;
		originalVelocity.y = velocity.y;
	}
	
	// Move the Balloon up and down by 2 Units
	public virtual void Update () {
		// Set every frame from a Vector2, so x and z stay 0 and only vertical motion is kept.
		rigidbody.velocity = velocity;
		float distanceTraveled = Vector3.Distance(transform.position, startingPosition);
		
		// Switch lets the direction flip once per crossing and rearms inside travelDistance. With
		// Speed 2 and distance 2, the balloon swings about 2 units above and below the start.
		if ((distanceTraveled > travelDistance) && (Switch == false))
		{
			Switch = true;
			velocity.y = velocity.y * -1;
			originalVelocity.y = velocity.y;
		}
		else if ((distanceTraveled < travelDistance) && (Switch == true))
		{
			Switch = false;
		}
		
	}
}
