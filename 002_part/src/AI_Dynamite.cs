/*
 * Patrols an enemy between two child markers, "left wall" and "right wall", which are unparented
 * so they stay fixed in the world. Each frame, Update compares the distance to the object named
 * Player with visionRange: entering that range doubles Speed, and leaving it restores the starting
 * value. The enemy moves toward the wall that Switch selects. On reaching that wall, Pause plays
 * the idle animation, waits, points Switch away from the wall and resumes movement.
 */
using UnityEngine; 
using System.Collections; 

[System.Serializable]
public class AI_Dynamite : MonoBehaviour {
	
	public float Speed; 
	
	public float waitTime; 
	
	public bool Switch; 
	
	public bool CantMove = true; 
	
	private Transform leftWall; 
	
	private Transform rightWall; 
	
	private Animation animationController; 
	
	public float visionRange = 0.5f;
	
	GameObject player; 
	
	float originalSpeed; 
	
	bool playerSeen; 
	
	public virtual void Start () {
		player = GameObject.Find("Player");
		animationController = (Animation)GetComponentInChildren(typeof(Animation));
		leftWall = transform.FindChild("left wall");
		rightWall = transform.FindChild("right wall");
		originalSpeed = Speed;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		leftWall.parent = null;
		rightWall.parent = null;
		float playerDistance = Vector3.Distance(transform.position, player.transform.position);
		// playerSeen makes the doubling happen once per entry; without it Speed would double every
		// frame while in range.
		if (playerDistance <= visionRange && !playerSeen) {
			playerSeen = true;
			Speed = Speed * 2;
		} else if (playerDistance > visionRange) {
			playerSeen = false;
			Speed = originalSpeed;
		}
		// Exact equality works because MoveTowards lands exactly on its target. One Pause runs per
		// wall: it holds CantMove false while it waits, and then Switch points away from the wall.
		if (rigidbody.position == leftWall.position && !Switch && CantMove) {
			StartCoroutine(Pause(true));
		} else if (rigidbody.position == rightWall.position && Switch && CantMove) {
			StartCoroutine(Pause(false));
		}
		if (Switch && CantMove) {
			rigidbody.position = Vector3.MoveTowards(rigidbody.position,rightWall.position, Speed * Time.deltaTime);
		} else if (!Switch && CantMove) {
			rigidbody.position = Vector3.MoveTowards(rigidbody.position,leftWall.position, Speed * Time.deltaTime);
		}
	}
	
	public virtual IEnumerator Pause (bool switchDir) {
		CantMove = false;
		animationController.Play("Dyna Idle");
		yield return new WaitForSeconds(waitTime);
		Switch = switchDir;
		CantMove = true;
		animationController.Play("Dyna Move");
		// Animation speed follows movement speed, so Speed 3 plays at 2, while any Speed below 1
		// uses a fixed 1.5.
		if (Speed >= 1) {
			animationController["Dyna Move"].speed = Speed / 1.5f;
		} else {
			animationController["Dyna Move"].speed = 1.5f;
		}
	}
	
	public virtual void Main () {
		
	}
}
