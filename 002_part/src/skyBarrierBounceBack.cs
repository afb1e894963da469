/*
 * Acts as an invisible trigger wall: while the balloon stays inside, it adds a fixed push to the
 * balloon's velocity, plays a bump sound once per contact, and on entry spawns a particle effect
 * attached to the balloon.
 */
using System;
using UnityEngine;

[Serializable]
public class skyBarrierBounceBack : MonoBehaviour
{
	private GameObject balloon;

	private bool slowDownBalloon;

	private BalloonMove balloonScript;

	private bool soundplayed;

	public float pushHorizontal;

	public float pushVerical;

	public AudioSource bumpSound;

	public GameObject hitParticle;

	public skyBarrierBounceBack()
	{
	}

	public virtual void Start()
	{
		balloon = GameObject.FindWithTag("Balloon");
		balloonScript = (BalloonMove)balloon.GetComponent("BalloonMove");
		// The collider still works; only the mesh is hidden.
		transform.renderer.enabled = false;
	}

	public virtual void OnTriggerStay(Collider hit)
	{
		if (hit.gameObject.tag == "Balloon")
		{
			// OnTriggerStay fires on each physics step, so the push adds up for as long as the
			// balloon overlaps the trigger.
			balloonScript.velocity.x = balloonScript.velocity.x + pushHorizontal;
			balloonScript.velocity.y = balloonScript.velocity.y + pushVerical;
			// soundplayed keeps the bump to one play until OnTriggerExit clears the flag.
			if (!soundplayed) bumpSound.Play();
			soundplayed = true;
		}
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Balloon")
		{
			GameObject particle = (GameObject)UnityEngine.Object.Instantiate(hitParticle, new Vector3(hit.transform.position.x, hit.transform.position.y + 3, hit.transform.position.z - 2), hit.transform.rotation);
			// The particle is parented to the balloon so it moves with it; it spawns 3 units above
			// and 2 units nearer on z.
			particle.transform.parent = hit.transform;
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.gameObject.tag == "Balloon")
		{
			soundplayed = false;
		}
	}

	public virtual void Main()
	{
	}
}
