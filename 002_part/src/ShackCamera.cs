/*
 * Shakes the main camera while the player is inside this trigger, by looping its camera shake
 * animation and stopping it on exit.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShackCamera : MonoBehaviour
{
	private Player playerScript;

	private Camera MainCamera;

	public virtual void Start()
	{
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		// Skipping when an animation is already playing avoids restarting the shake, or cutting in
		// on another camera animation, on each entry.
		if ((hit.gameObject.name == "Player") && !MainCamera.transform.animation.isPlaying)
		{
			MainCamera.transform.animation["Camera Shake Animation"].wrapMode = WrapMode.Loop;
			MainCamera.transform.animation.Play();
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.gameObject.name == "Player")
		{
			// The wrap mode is reset before stopping, so a later plain Play of the animation does
			// not loop.
			MainCamera.transform.animation["Camera Shake Animation"].wrapMode = WrapMode.Default;
			MainCamera.transform.animation.Stop();
		}
	}

	public virtual void Main()
	{
	}
}
