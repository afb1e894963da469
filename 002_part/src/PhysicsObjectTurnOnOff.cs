/*
 * When the object named Player first enters this trigger, this plays its sound and the parent's
 * animation, then after timer seconds hands the parent rigidbody to physics so it falls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PhysicsObjectTurnOnOff : MonoBehaviour {

	public float timer = 0.25f;

	private bool soundPlayed;

	public virtual IEnumerator OnTriggerEnter ( Collider hit   ){
		if (hit.gameObject.name == "Player" && soundPlayed == false)
		{
			audio.Play();
			transform.parent.animation.Play();
			yield return new WaitForSeconds(timer);
			transform.parent.rigidbody.useGravity = true;
			transform.parent.rigidbody.isKinematic = false;
			soundPlayed = true;
		}
		
	}
}
