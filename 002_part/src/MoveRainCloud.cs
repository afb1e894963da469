/*
 * Moves Cloud back and forth between the origin and destination markers at Speed/100 units per
 * physics step, independent of frame time. DetachChildren runs every step, so any children stay
 * fixed in the world.
 */
using UnityEngine;

public class MoveRainCloud : MonoBehaviour 
{
	
	public Transform CloudDestination;
	public Transform CloudOrigin;
	
	public Transform Cloud;
	
	public float Speed;
		
	public bool Switch = false;
	
	public void FixedUpdate() {
		transform.DetachChildren();
		
		if (Cloud.position == CloudDestination.position) Switch = true;
		if (Cloud.position == CloudOrigin.position) Switch = false;
		
		// For example, Speed 5 moves the cloud 0.05 units per fixed step.
		if(Switch) Cloud.position = Vector3.MoveTowards(Cloud.position,CloudOrigin.position,Speed/100);
		else Cloud.position = Vector3.MoveTowards(Cloud.position,CloudDestination.position,Speed/100);
	}
	
}
