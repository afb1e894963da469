/*
 * Melts an ice platform while the player stands in this trigger and regrows it when they leave,
 * driving the shrink clip on the sibling "Platform" and, once that clip is nearly done, making the
 * parent platform non-solid and invisible.
 */
using UnityEngine;

[System.Serializable]
public class IcePlatform : MonoBehaviour{
public ParticleSystem crumbleTell;
public float meltSpeed = 1;
private Transform meltPlatform;
private Transform mainPlatform;
private float burnmeltSpeed;
private bool shrink;
private bool shrinkComplete;
private GameObject player;
private object playerScript;

public void Start () 
{
    player = GameObject.Find("Player");
	playerScript = player.GetComponent("Player");
	meltPlatform = transform.parent.transform.Find("Platform");
	mainPlatform = transform.parent;
	burnmeltSpeed = meltSpeed * 2;
}

public void Update () 
{
	// This is checked every frame, so once the clip is reversed below 0.9 the collider and the
	// 0.15 opacity come back on their own.
	if (meltPlatform.animation["Ice Platform Shrink Animation"].normalizedTime >= 0.9f)
	{
	    mainPlatform.collider.enabled = false;
	    meltPlatform.renderer.material.SetFloat("_Opacity",-1);
	}
	
	else
	{
	    mainPlatform.collider.enabled = true;
	    meltPlatform.renderer.material.SetFloat("_Opacity",0.15f);
	}
}

public void OnTriggerEnter (Collider hit)
{
	if (hit.gameObject.name == "Player" && shrink == false)  // burn ice on touch
	{
	     shrink = true;
	     // ClampForever holds the last frame instead of resetting, keeping normalizedTime at or
	     // above 0.9 so the platform stays gone while the player remains.
	     meltPlatform.animation.wrapMode = WrapMode.ClampForever;
	     meltPlatform.animation["Ice Platform Shrink Animation"].speed = meltSpeed;
	     meltPlatform.animation.Play("Ice Platform Shrink Animation");
	     audio.pitch = UnityEngine.Random.Range (0.8f,1f);
	     audio.Play();
	}
}

public void OnTriggerExit(Collider hit)
{
 if (hit.gameObject.name == "Player") // return to normal if player steps off
{
     shrink = false;
     meltPlatform.animation.wrapMode = WrapMode.Default;
     meltPlatform.animation["Ice Platform Shrink Animation"].speed = 0;
     // A negative speed plays the clip backwards, regrowing the platform at the same rate it
     // melted.
     meltPlatform.animation["Ice Platform Shrink Animation"].speed = -meltSpeed;
     meltPlatform.animation.Play("Ice Platform Shrink Animation");
     audio.Stop();
}
}
}
