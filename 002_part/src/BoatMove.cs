using UnityEngine;

[System.Serializable]
public class BoatMove : MonoBehaviour {
	
	public Vector3 velocity;
	private GameObject player;
	
	public float bobSpeed;
	public float amplitude;
	private float y0;
	
	//Initialize values we want to change from editor
	public BoatMove () {
		bobSpeed = 1;
		amplitude = 1;
	}
	
	public void Start()  {
		player = GameObject.Find("Player");
		y0 = transform.position.y; //Set y0 equal to initial position
	}
	
	public void FixedUpdate () {
		
		// Height is a sine around the start height: y0 plus or minus amplitude, with a period of
		// 2π/bobSpeed (about 6.3 s at 1).
		transform.position = new Vector3(transform.position.x, y0 + amplitude * Mathf.Sin(bobSpeed * Time.time),transform.position.z);
		
		//Affect Boat velocity
		velocity.x = velocity.x - 0.05f;
		// Velocity is applied before damping, so the rigidbody gets the undamped value.
		rigidbody.velocity = velocity;
		
		//Reduce velocity every frame
		velocity.x = velocity.x * 0.98f;
		
		//Insure max speed
		if (velocity.x < -3.5f)
			velocity.x = -3.5f;
		if (velocity.x > 3.5f)
			velocity.x = 3.5f;
	}
}
