/*
 * Works like the back-and-forth platform, but only while platformActivated is true; nothing in
 * this class sets that flag. The first activated frame starts the flame particles and its light.
 * At each end, Pause stops the audio and the splash, waits waitTime, flips Switch, and then
 * restarts the audio and splash. Pause restarts the audio only if the platform is still activated.
 */
using UnityEngine;
using System.Collections;

public class MovePlatTurnOn : MonoBehaviour 
{
	public float Speed;
	public float waitTime;
		
	public Transform DestinationSpot;
	
	public Transform Platform;
	public Transform ActivateBox;
	public Transform flame;
	
	public bool Switch;
	
	
	Vector3 OriginSpot;
	
	public bool platformActivated;
	
	public Transform Splash;
	
	public void Start () 
	{
		OriginSpot = transform.position;
		// Both markers are detached so they stay fixed in world space while the platform moves.
		ActivateBox.parent = null;
		DestinationSpot.parent = null;
	}
	
	public void Update () 
	{
		if(platformActivated == true){
			
			if(flame)
			{
				if(flame.particleSystem.isPlaying == false)
				{
					flame.particleSystem.Play();
					flame.light.enabled = true;
				}
			}
			// A Pause starts on each frame spent at an end. The first one to finish sends the
			// platform away, and the rest set the same direction.
			if(transform.position == DestinationSpot.position){
				StartCoroutine(Pause(true));
			}else if( transform.position == OriginSpot)
			{
				StartCoroutine(Pause(false));
			}
			
			if (Switch == true)
			{
				transform.position = Vector3.MoveTowards(transform.position,
														OriginSpot,
														Speed*Time.deltaTime);
			}
			
			else if (Switch == false)
			{
				transform.position = Vector3.MoveTowards(transform.position,
														DestinationSpot.position,
														Speed*Time.deltaTime);
			}
		}
	}
	
	public IEnumerator Pause(bool switchDir){
		audio.Stop();
		if(Splash)Splash.particleSystem.Stop();
		yield return new WaitForSeconds(waitTime);
		Switch = switchDir;
		if(audio.isPlaying == false && platformActivated == true)audio.Play();
		if(Splash)Splash.particleSystem.Play();
	}
}
