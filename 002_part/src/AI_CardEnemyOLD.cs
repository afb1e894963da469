/*
 * Moves the object back and forth between its start and a "Destination" child, pausing and turning
 * at each end, forever. Start chains MoveObject and rotate, waiting for each to finish before the
 * next.
 */
using UnityEngine;
using System.Collections;

public class AI_CardEnemyOLD : MonoBehaviour 
{
	public float speed;
	public float waitTop;
	public float waitBottom;
	private Transform dest;
	private Vector2 origin;
	private Vector2 destination;

	public IEnumerator Start ()
	{
		dest = transform.FindChild("Destination");
		// Unparenting keeps the destination fixed in the world while this object moves.
		dest.parent = null;
		destination = dest.transform.position;
		origin = transform.position;		
		while (true) {
				yield return StartCoroutine (MoveObject (transform, origin, destination, speed));
				yield return new WaitForSeconds (waitTop);	
				yield return StartCoroutine(rotate(180));
				yield return StartCoroutine (MoveObject (transform, destination, origin, speed));
				yield return new WaitForSeconds (waitBottom);
				yield return StartCoroutine(rotate(-180));
		}

	}
	
	public IEnumerator MoveObject (Transform thisTransform, Vector2 startPos, Vector2 endPos, float time)
	{
	
		float i = 0;
		// The speed value is really a duration: time 2 gives rate 0.5, so the trip takes 2
		// seconds.
		float rate = 1 / time;
		while (i < 1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, i);
				yield return null;
		}
	}

	public IEnumerator rotate(int rotateDirection)
	{
		float i = 0;
		float rate = 1f;
		while(i<1)
		{
			i += Time.deltaTime * rate;
			// This turns rotateDirection degrees per second for about one second, so 180 gives
			// roughly a half turn.
			transform.eulerAngles = transform.eulerAngles + new Vector3(0, rotateDirection, 0) * Time.deltaTime;
			yield return null;
		}
	}
}
