/*
 * Drives the rigidbody horizontally at Speed and reverses it whenever its distance from the start
 * reaches travelDistance.
 */
using UnityEngine;

public class RainMove : MonoBehaviour
{
	public float Speed;
	public int travelDistance;
	private GameObject player;
	private int numberrange;
	private Vector3 startingPosition;
	private Vector2 velocity;
	private Vector2 originalVelocity;
	private bool Switch;

	public void Start()
	{
		player=GameObject.Find("Player");
		startingPosition=transform.position;
		velocity.x=Speed;
		originalVelocity.x=velocity.x;
	}

	public void Update()
	{
		//move rain horizontally
		rigidbody.velocity=velocity;
		//check if the rain has travelled beyond the expected distance
		float totalDistanceTravelled=Vector3.Distance(rigidbody.position,startingPosition);
		// Switch lets the reversal happen once per crossing. With Speed 2 and travelDistance 5,
		// the rain flips to -2 at 5 units, and Switch clears when it comes back within 5 units.
		if(totalDistanceTravelled>=travelDistance&&!Switch)
		{
			//reverse the direction
			Switch=true;
			velocity.x=velocity.x*-1;
			originalVelocity.x=velocity.x;
		}
		else if(totalDistanceTravelled<travelDistance&&Switch) Switch=false;
	}
}
