/*
 * Draws a flickering line from this object to a randomly chosen target and hops between targets on
 * a timer. The selectTarget coroutine picks the target, starts its particles and sound, shows its
 * "Coils" child after turnOn, and hides it after selectTimer. It then reopens the flag so Update
 * starts the next round. Each frame Update writes five line points: this object, three jittered
 * quarter points, and the target.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SmokeMonsterLightningTarget : MonoBehaviour
{
	public GameObject[] targetObjects;
	public GameObject currentTarget;
	public float selectTimer = 4;
	public float turnOn = 0.5f;
	public int numObjects;
	
	bool selectNewTarget = true;
	LineRenderer lineRenderer;

	public void Start()
	{
		lineRenderer = this.GetComponent(typeof(LineRenderer)) as LineRenderer;
		// Needs a non-empty targetObjects array, or the indexing fails.
		currentTarget = targetObjects[Random.Range(0, targetObjects.Length)];
		numObjects = targetObjects.Length;
	}
	
	public void Update()
	{
	    lineRenderer.SetPosition(0, this.transform.position);
		if(selectNewTarget == true)
			StartCoroutine(selectTarget());
	    
		int i = 1;
	    for (; i < 4; i++)
	    {
	        Vector3 position = Vector3.Lerp (this.transform.position, currentTarget.transform.position, i/4f);
	        position.x += Random.Range(-0.4f, 0.4f);
	        position.y += Random.Range(-0.4f, 0.4f);
	        lineRenderer.SetPosition(i, position );
	    }
		// After the loop i equals 4, so the LineRenderer needs at least five positions.
		lineRenderer.SetPosition(i,  currentTarget.transform.position);
	}
	
	public IEnumerator selectTarget()
	{
		selectNewTarget = false;
		currentTarget = targetObjects[Random.Range(0, targetObjects.Length)];
		currentTarget.particleSystem.Play();
		currentTarget.audio.Play();
		yield return new WaitForSeconds(turnOn);
		currentTarget.transform.FindChild("Coils").active = true;
		yield return new WaitForSeconds(selectTimer);
		currentTarget.audio.Stop();
		currentTarget.transform.FindChild("Coils").active = false;
		selectNewTarget = true;
	}
}
