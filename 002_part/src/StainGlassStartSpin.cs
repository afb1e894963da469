/*
 * Drives a portal that four lightning lines switch on and off. activateYes and activateNo toggle
 * the lines one at a time and then set the shared activateObject flag, which Update polls each
 * frame to run or stop the animation and the portal sound. While that flag is on, a player
 * entering the trigger is locked, shown a twirl-and-fade effect on the main camera, moved to
 * spawnPoint and then released. vortexUp and vortexDown ramp the camera twirl angle frame by
 * frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StainGlassStartSpin : MonoBehaviour
{
	public virtual void Start()
	{
		lightningBall1 = transform.FindChild("Lightning Ball 1");
		lightningBall2 = transform.FindChild("Lightning Ball 2");
		lightningBall3 = transform.FindChild("Lightning Ball 3");
		lightningBall4 = transform.FindChild("Lightning Ball 4");
		lightningBall1Rend = ((LineRenderer)lightningBall1.GetComponent(typeof(LineRenderer)));
		lightningBall2Rend = ((LineRenderer)lightningBall2.GetComponent(typeof(LineRenderer)));
		lightningBall3Rend = ((LineRenderer)lightningBall3.GetComponent(typeof(LineRenderer)));
		lightningBall4Rend = ((LineRenderer)lightningBall4.GetComponent(typeof(LineRenderer)));
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		activateScript = (activateObject)transform.GetComponent(typeof(activateObject));
		objectAnimation = (Animation)transform.GetComponent(typeof(Animation));
		// Stopped here so the object's animation does not play until the activateObject flag is
		// set.
		objectAnimation.Stop();
		MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		camFadeScript = (FadeInOut)MainCamera.GetComponent("FadeInOut");
		camTwirlScript = (TwirlEffect)MainCamera.GetComponent("TwirlEffect");
		// Detaching the lightning balls keeps them at their world positions instead of following
		// this object's animation.
		lightningBall1.parent = null;
		lightningBall2.parent = null;
		lightningBall3.parent = null;
		lightningBall4.parent = null;
	}

	public virtual void Update()
	{
		if (activateScript.activate) 
		{
			objectAnimation.Play();
			if (!GetComponent<AudioSource>().isPlaying) PortalSound.Play();
		}
		else if (!activateScript.activate) 
		{
			objectAnimation.Stop();
			PortalSound.Stop();
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{
		// playerEnterTrigger blocks a second warp while the two-second sequence below is still
		// running.
		if (hit.name == "Player" && activateScript.activate && !playerEnterTrigger) 
		{
			playerEnterTrigger = true;
			playerScript.GameOver = true;
			playerScript.CanJump = false;
			playerScript.CanDamage = false;
			particleSystem.Play();
			if (!warpSound.isPlaying) warpSound.Play();
			// This method leaves the twirl angle at 0; any ramp up has to come from vortexUp or
			// other code.
			camTwirlScript.angle = 0;
			camTwirlScript.enabled = true;
			camFadeScript.fadeOut();
			yield return new WaitForSeconds(0.5f);
			// The player moves half a second in, while the fade out runs, and gets control back
			// after another 1.5 seconds.
			player.transform.position = spawnPoint.transform.position;
			yield return new WaitForSeconds(0.5f);
			if (!warpSound.isPlaying) warpSound.Play();
			yield return new WaitForSeconds(1);
			camFadeScript.fadeIn();
			camTwirlScript.enabled = false;
			playerScript.GameOver = false;
			playerScript.CanDamage = true;
			playerScript.CanJump = true;
			playerEnterTrigger = false;
		}
	}

	public virtual IEnumerator activateYes()
	{
		// Each line turns on 0.25 seconds after the previous one, so the flag that starts the
		// portal is set only after 0.75 seconds, together with the fourth line.
		lightningBall1Rend.enabled = true;
		lightningSound.Play();
		yield return new WaitForSeconds(0.25f);
		lightningBall2Rend.enabled = true;
		lightningSound.Play();
		yield return new WaitForSeconds(0.25f);
		lightningBall3Rend.enabled = true;
		lightningSound.Play();
		yield return new WaitForSeconds(0.25f);
		lightningBall4Rend.enabled = true;
		lightningSound.Play();
		activateScript.activate = true;
		activate = true;
	}

	public virtual IEnumerator activateNo()
	{
		// Lines go off in the same order and at the same pace, and the portal keeps running until
		// the flag clears after the fourth line.
		lightningBall1Rend.enabled = false;
		yield return new WaitForSeconds(0.25f);
		lightningBall2Rend.enabled = false;
		yield return new WaitForSeconds(0.25f);
		lightningBall3Rend.enabled = false;
		yield return new WaitForSeconds(0.25f);
		lightningBall4Rend.enabled = false;
		activateScript.activate = false;
		activate = false;
	}

	public virtual IEnumerator vortexDown()
	{
		// Steps down 2.5 per frame, so from 150 it takes 60 frames, and it can end slightly below
		// 0 if the angle is not a multiple of 2.5.
		while (camTwirlScript.angle > 0)
		{
			camTwirlScript.angle = camTwirlScript.angle - 2.5f;
			yield return null;
		}
	}

	public virtual IEnumerator vortexUp()
	{
		// Steps up 3 per frame, so from 0 it reaches 150 after 50 frames, and from 149 it stops at
		// 152.
		while (camTwirlScript.angle < 150)
		{
			camTwirlScript.angle = camTwirlScript.angle + 3;
			yield return null;
		}
	}

	public GameObject spawnPoint;

	public AudioSource lightningSound;

	public AudioSource PortalSound;

	public AudioSource warpSound;

	private Transform lightningBall1;

	private Transform lightningBall2;

	private Transform lightningBall3;

	private Transform lightningBall4;

	private LineRenderer lightningBall1Rend;

	private LineRenderer lightningBall2Rend;

	private LineRenderer lightningBall3Rend;

	private LineRenderer lightningBall4Rend;

	private bool activate;

	private bool playerEnterTrigger;

	private GameObject player;

	private Player playerScript;

	private Camera MainCamera;

	private activateObject activateScript;

	private Animation objectAnimation;

	private FadeInOut camFadeScript;

	private TwirlEffect camTwirlScript;

	public StainGlassStartSpin()
	{
	}
}
