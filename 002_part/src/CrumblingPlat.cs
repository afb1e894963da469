using UnityEngine;
using System.Collections;

public class CrumblingPlat : MonoBehaviour {
	public GameObject debris;
	public float destroyTime;
	public float reappearTime;
	private bool crumbling;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Runs as a coroutine on a Player entry; entries while a crumble and return sequence runs
	/// start no other.
	/// </summary>
	IEnumerator  OnTriggerEnter (Collider hit) {
		if(hit.gameObject.name == "Player" && crumbling == false){
			crumbling = true;
			transform.parent.animation.Play();
			audio.Play();
			yield return new WaitForSeconds(destroyTime);
			Instantiate(debris,transform.position, Quaternion.identity);
			// Collider and renderer belong to the parent, so this trigger stays active while the
			// platform is gone.
			transform.parent.collider.enabled = false;
			transform.parent.renderer.enabled = false;
			yield return new WaitForSeconds(reappearTime);
			Instantiate(debris,transform.position, Quaternion.identity);
			yield return new WaitForSeconds(.15f);
			transform.parent.collider.enabled = true;
			transform.parent.renderer.enabled = true;
			crumbling = false;
		}
	}

}
