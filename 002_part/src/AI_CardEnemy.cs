/*
 * Moves an enemy back and forth forever between its start position and a child marker named
 * Destination. Each leg slides the enemy over speed seconds, waits for waitTop or waitBottom, then
 * turns it about the y axis. Each coroutine is awaited before the next step, so moves and turns
 * never overlap.
 */
using UnityEngine; 
using System.Collections; 

[System.Serializable]
public class AI_CardEnemy : MonoBehaviour {
	
	// Variables for AI movement
	public float speed; 
	
	public float waitTop; 
	
	public float waitBottom; 
	
	public float turnSpeed = 2;
	
	private Transform dest; 
	
	private Vector2 origin; 
	
	private Vector2 destination; 
	
	public virtual IEnumerator Start () {
		dest = transform.FindChild("Destination");
		// Unparenting fixes the marker in world space, so it stays put while this object moves.
		dest.parent = null;
		destination = dest.transform.position;
		origin = transform.position;
		while(true)
		{
			yield return StartCoroutine(MoveObject(transform, origin, destination, speed));
			yield return new WaitForSeconds(waitTop);
			yield return StartCoroutine(rotate(180) );
			yield return StartCoroutine(MoveObject(transform, destination, origin, speed));
			yield return new WaitForSeconds(waitBottom);
			yield return StartCoroutine(rotate(-180) );
		}
	}
	
	public virtual IEnumerator MoveObject (Transform thisTransform, Vector2 startPos, Vector2 endPos, float time) {
		float i = 0;
		float rate = 1/time;
		while (i < 1) {
			i += Time.deltaTime * rate;
			// Lerp clamps i to 1, so overshooting on the last frame still lands exactly on endPos.
			thisTransform.position = Vector2.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual IEnumerator rotate (int rotateDirection) {
		float i = 0;
		float rate = turnSpeed;
		while (i < 1) {
			i += Time.deltaTime * rate;
			// Runs for about 1/turnSpeed seconds at rotateDirection*turnSpeed degrees per second,
			// so turnSpeed 2 gives 0.5 s at 360 degrees per second, about 180 degrees in all.
			transform.eulerAngles = transform.eulerAngles + new Vector3(0,rotateDirection,0)*turnSpeed*Time.deltaTime;
			yield return null;
		}
	}
	
	public virtual void Main () {
		
	}
}
