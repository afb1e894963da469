using UnityEngine;

/// <summary>
/// Moves the character sideways from tilt or keys, clamps speed and picks the animation.
/// </summary>
public class WorldMap : MonoBehaviour {
	
	// Player movement stuff
	public Joystick moveTouchPad;
	public Joystick jumpTouchPad;

	private Vector3 Velocity{
		get{return velocity;}
	}
	
	private CharacterController character;
	private LightEffects lightEffects;
	private Animation animationController;
	
	private float maxSpeed = 20;
	private float acceleration = 10;
	private float dampeningOnGround = 0.1f;
	private float dampeningInAir = 0.75f;
	private Vector3 velocity;
	private float tiltMin = 0.05f;
	private float tiltMax = 0.2f;
	private GameObject spawn;
	
	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
		lightEffects = GetComponentInChildren<LightEffects>();
		animationController = GetComponentInChildren<Animation>();
		spawn = GameObject.Find("Player Spawn");
	}
	
	void Update () { MoveUpdate(); }
	
	// Handle PC player inputs to move the player (A, D or left/right)
	void MoveUpdate() {
		Vector3 addVelocity = Vector3.zero;
		
		float inputVelocity = 0;
		// Update velocity from device tilt
		if(Input.acceleration.y > tiltMin) {
			// Division binds before the subtraction, so the factor runs from 0.2 at tilt 0.05 to
			// 0.95 at tilt 0.2; tilting forward moves left.
			inputVelocity = -acceleration * (Mathf.Clamp(Input.acceleration.y, tiltMin, tiltMax) / tiltMax - tiltMin);	
		} else if(Input.acceleration.y < -tiltMin) {
			inputVelocity = acceleration * (Mathf.Clamp(-Input.acceleration.y, tiltMin, tiltMax) / tiltMax - tiltMin);
		}
	
		// Update velocity from PC keyboard inputs
		if(Input.GetButton("Move Left")) {
			inputVelocity = -acceleration;
		} else if(Input.GetButton("Move Right")) {
			inputVelocity = acceleration;
		}
		
		// Update player horizontal velocity
		if(inputVelocity == 0) {
			// Apply dampening
			if(character.isGrounded) {
				// With no input, ground speed falls to a tenth each frame, so stopping on the
				// ground is nearly instant while in air it fades.
				velocity.x *= dampeningOnGround;
			} else {
				velocity.x *= dampeningInAir;
			}
		} else {
			// Update velocity
			velocity.x += inputVelocity * Time.deltaTime;
			if(velocity.x > maxSpeed) {
				velocity.x = maxSpeed;
			} else if(velocity.x < -maxSpeed) {
				velocity.x = -maxSpeed;
			}
		}

		// Run before the animation choice so a character pressed against a wall shows Idle rather
		// than Move.
		CheckWallCollision();
		
		// Player idle, move and jump animation control. Only applies when horizontal movemnt is active.
		if(!animationController.IsPlaying("JumpFromIdle")) {
			if(velocity.x > 0.01f) {
				if(!animationController.IsPlaying("Move") || animationController["Move"].speed != 1) {
					animationController.CrossFade("Move", 0.1f);
					animationController["Move"].speed = 1;
				}
			} else if(velocity.x < -0.01f) {
				if(!animationController.IsPlaying("Move") || animationController["Move"].speed != -1) {
					animationController.CrossFade("Move", 0.1f);
					// Moving left plays Move backwards instead of using a separate clip.
					animationController["Move"].speed = -1;
				}
			} else {
				if(!animationController.IsPlaying("Idle")) {
					animationController.CrossFade("Idle", 0.1f);
				}
			}
		}
		

		// Update the final velocity of the player object with the velocity of all the axes and the dti time since the last frame.
		addVelocity += velocity;
		// velocity holds units per second; scaling by the frame time gives this frame's
		// displacement.
		addVelocity *= Time.deltaTime;
		
		// Tell the character controller to move with the addVelocity calculated above.
		character.Move(addVelocity);
	}
	
	void CheckWallCollision() {
		if(velocity.x != 0 || velocity.y != 0){
			if((character.collisionFlags & CollisionFlags.Sides) != 0){
				// Only horizontal speed is cleared; vertical speed is kept so the character still
				// falls along a wall.
				velocity.x = 0;
			}
		}
	}
}
