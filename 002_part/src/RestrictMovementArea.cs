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
		// The position is kept within moveX and moveY of where it started each frame, e.g. with 1
		// and a start at x 3, x=5 becomes 4 and x=1 becomes 2.
		float tempX=Mathf.Clamp(transform.position.x,originalPos.x-moveX,originalPos.x+moveX);
		Vector3 tempV=transform.position;
		tempV.x=tempX;
		transform.position=tempV;
		float tempY=Mathf.Clamp(transform.position.y,originalPos.y-moveY,originalPos.y+moveY);
		Vector3 temp2V=transform.position;
		temp2V.y=tempY;
		transform.position=temp2V;
	}
}
