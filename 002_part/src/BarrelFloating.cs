/*
 * Keeps a floating barrel's parent rigidbody bobbing around its starting height by nudging its
 * vertical velocity each frame. It pushes the barrel down while the player stands in this trigger
 * and eases it back toward a band 0.1 units either side of that height. Trigger callbacks set
 * inTrigger, and Update reads it.
 */
using UnityEngine;

[System.Serializable]
public class BarrelFloating : MonoBehaviour {
	
	private Vector3 barrelOrigin;	// Make sure variable doesnt change
	private bool playerCollided;
	public float bounceDistance = 0.3f;
	private bool inTrigger;
	public GameObject ripple;
	
	public void Start()  {
			// The height band is taken from the parent rather than this trigger object, because
			// the parent's rigidbody is what Update moves.
			barrelOrigin = transform.parent.position;
			
			// Ripple
			if (ripple != null)  {
				// Unparented so the ripple stays where it is instead of following the barrel.
				ripple.transform.parent = null;
			}
		}
	
	
	public void Update () {
		Vector3 barrelVelocity;
		
		if (inTrigger) {
			playerCollided = true;	// Stop player logic from colliding with updwards force
			barrelVelocity = transform.parent.rigidbody.velocity;
			barrelVelocity.y = barrelVelocity.y - bounceDistance;
			transform.parent.rigidbody.velocity = barrelVelocity;
		}
		
		// Above position
		if (transform.parent.position.y > barrelOrigin.y + 0.1f) {
			barrelVelocity = transform.parent.rigidbody.velocity;
			barrelVelocity.y = barrelVelocity.y - 0.2f;
			transform.parent.rigidbody.velocity = barrelVelocity;
		}
		if (transform.parent.position.y < barrelOrigin.y - 0.1f && !playerCollided) {
			barrelVelocity = transform.parent.rigidbody.velocity;
			barrelVelocity.y = barrelVelocity.y + 0.1f;
			transform.parent.rigidbody.velocity = barrelVelocity;
		}
		
		// Dampen vertical velocity
		barrelVelocity = transform.parent.rigidbody.velocity;
		// At 50 frames per second t is 0.04, so a vertical speed of 1 becomes 0.96 this frame.
		barrelVelocity.y = Mathf.Lerp(barrelVelocity.y, 0,2*Time.deltaTime);
		transform.parent.rigidbody.velocity = barrelVelocity;
		
		playerCollided = false;
	}	
	
	public void OnTriggerEnter(Collider hit) {
		
		if (hit.gameObject.name == "Player" && !playerCollided) {
			inTrigger = true;
		}
	}
	
	public void OnTriggerExit(Collider hit) {
		
		if (hit.gameObject.name == "Player") {
			playerCollided = false;
			inTrigger = false;
		}
	}
}
