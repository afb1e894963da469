/*
 * Orbits the object around distance's position on the world z axis at Speed*100 degrees per
 * second; for example, Speed 0.5 gives 50°/s.
 */
using UnityEngine;

public class MovingPlatform_Rotating : MonoBehaviour 
{
	
	public Transform distance;
	
	public float Speed ;
	
	public void FixedUpdate (){
		transform.RotateAround ( distance.position , Vector3.forward , Speed*100*Time.deltaTime);
	}
}
