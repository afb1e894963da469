using UnityEngine;

public class RestrictMovementArea : MonoBehaviour
{
	public float moveX=1;
	public float moveY=1;
	private Vector2 originalPos;

	public void Start()
	{
		originalPos=transform.position;
	}

	public void Update()
	{
		// Both velocity components are kept within 0..1 each frame, e.g. x=-2 becomes 0 and y=5
		// becomes 1.
		float tempX=Mathf.Clamp(rigidbody.velocity.x,0,1);
		Vector3 tempV=rigidbody.velocity;
		tempV.x=tempX;
		rigidbody.velocity=tempV;
		float tempY=Mathf.Clamp(rigidbody.velocity.y,0,1);
		Vector3 temp2V=rigidbody.velocity;
		temp2V.y=tempY;
		rigidbody.velocity=temp2V;
	}
}
