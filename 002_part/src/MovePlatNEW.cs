/*
 * Sets the platform rigidbody's velocity to Speed every frame, with z set to zero.
 */
using UnityEngine;

public class MovePlatNEW : MonoBehaviour 
{
	public Transform Platform;
	public Vector2 Speed;
	public float Pause;

	public void Update () {

		Platform.transform.rigidbody.velocity = Speed;
	}
}
