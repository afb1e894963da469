/*
 * scaleUp hides this platform and removes its collision, freezes its shrink clip, waits timer
 * seconds, then shows it again and plays the clip backwards at three times normal speed.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class IcePlatformCollision : MonoBehaviour{
public float timer;

	public IEnumerator scaleUp()
	{
		((MeshRenderer)transform.GetComponent(typeof(MeshRenderer))).enabled = false; // disable object temporarily
		transform.collider.enabled = false;
		animation["Ice Platform Shrink Animation"].speed = 0;
		yield return new WaitForSeconds(timer); // wait
		((MeshRenderer)transform.GetComponent(typeof(MeshRenderer))).enabled = true; // enable again
		transform.collider.enabled = true;
		animation["Ice Platform Shrink Animation"].speed = -3;
		animation.Play("Ice Platform Shrink Animation");
	}
}
