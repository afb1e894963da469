/*
 * Moves a CharacterController sideways from the Horizontal axis and jumps with Jump, applying its
 * own gravity each frame.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMove : MonoBehaviour
{
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;

	public virtual void Update (){
	
		CharacterController controller = GetComponent(typeof (CharacterController)) as CharacterController;

		// Input is read only on the ground, so in the air the last horizontal velocity is kept.
		if (controller.isGrounded) {
			moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if (Input.GetButton ("Jump"))
				moveDirection.y = jumpSpeed;
		}
		
		if(moveDirection.x != 0 || moveDirection.y != 0)
			if ((controller.collisionFlags & CollisionFlags.Sides) != 0) 
				moveDirection.x = 0;
				
		// Gravity accumulates: with 20 at 60 fps, y drops about 0.33 per frame.
		moveDirection.y -= gravity * Time.deltaTime;
		
		controller.Move (moveDirection * Time.deltaTime);
	}
}
