/*
 * Start runs as an endless coroutine: move from the start position to the detached "Destination"
 * point, wait waitTop, move back, wait waitBottom, and repeat. If the object has an animation,
 * "Wheel Spin" runs backwards on the outward trip and forwards on the return.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlatformMoveNEW : MonoBehaviour
{
	public float speed;
	public float waitTop;
	public float waitBottom;
	
	private Transform dest;
	private Vector3 origin;
	private Vector3 destination;

	public virtual IEnumerator Start (){
		
		dest = transform.FindChild("Destination");
		dest.parent = null;
		destination = dest.transform.position;
		origin = transform.position;
		
		
		while(true)
		{

			if(transform.animation)
				animation["Wheel Spin"].speed = -1;
			
			yield return StartCoroutine(this.MoveObject(transform ,origin, destination, speed));
			
			yield return new WaitForSeconds (waitTop);
			
			if(transform.animation)
				animation["Wheel Spin"].speed = 1;
			
			yield return StartCoroutine(this.MoveObject(transform, destination, origin, speed));
			
			yield return new WaitForSeconds (waitBottom);
		}
	}
	
	/// <summary>
	/// time is the trip length in seconds, not a speed: with 2, rate is 0.5 and i reaches 1 after
	/// about 2 s. Lerp clamps i above 1, so the last frame lands on endPos.
	/// </summary>
	public virtual IEnumerator MoveObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time   ){
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
