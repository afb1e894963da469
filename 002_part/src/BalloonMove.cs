/*
 * Drives the balloon's rigidbody toward a slow fall and eases off its sideways drift. deathWait
 * returns the balloon to spawnPoint after a delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BalloonMove : MonoBehaviour {
	
	public Transform spawnPoint;
	public Transform Platform;
	public Vector3 velocity;
	private GameObject player;
	public bool FreezeBalloon;
	private bool slowDownBalloon;

public virtual void Start(){
	player = GameObject.Find ("Player");  
	// Detached so the spawn point stays fixed in the world rather than moving with the balloon.
	spawnPoint.parent = null;
	
	}

public virtual void Update () {
		// At 60 fps, starting from 0, velocity.y moves about 1.7% toward -8 each frame, reaching
		// about -0.13 after one frame.
		velocity.y = Mathf.Lerp(velocity.y, -8, 1 * Time.deltaTime);
		velocity.x = Mathf.Lerp(velocity.x, 0, 2 * Time.deltaTime);
		
		if (FreezeBalloon == false){
			transform.rigidbody.isKinematic = false;
			rigidbody.velocity = velocity;
		}
		
		else
			transform.rigidbody.isKinematic = true;
			
		// The next frame starts from the physics result, capped at 4 units per second.
		velocity = Vector3.ClampMagnitude(rigidbody.velocity, 4);	
		
	}
	
public virtual IEnumerator deathWait(){
		
		// After a three-second wait, the balloon is moved to spawnPoint, and its collider stays
		// off for five more seconds.
		yield return new WaitForSeconds (3);
		transform.position = spawnPoint.position;
		transform.collider.enabled = false;
		
		yield return new WaitForSeconds (5);
		transform.collider.enabled = true;
	}
}
