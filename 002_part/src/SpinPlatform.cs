/*
 * When the player lands, the platform lights its eye particles, waits timer seconds, plays its
 * parent's sound and animation, and 0.3 s later flings the player. OnTriggerExit clears
 * playerStillOn for timer + 0.31 s, just longer than the timer + 0.3 s delay before the fling.
 * With timer 0.5, the fling comes 0.8 s after entry, and a player who left sooner has
 * playerStillOn false until at least 0.81 s after leaving, so they are not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SpinPlatform : MonoBehaviour
{
    public float timer = 0.5f;
    private GameObject player;
    private int numberrange;
    private bool playerStillOn = true;
    private bool platformSpun;
    private Player playerScript;
    public Transform eyeR;
    public Transform eyeL;

    public virtual void Start()
    {
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
    }

    public virtual IEnumerator OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "Player")
        {
            if (!platformSpun)
            {
                // Blocks re-entry from starting a second sequence. Exit also clears it, so
                // stepping off and back on starts a new coroutine.
                platformSpun = true;
                eyeL.particleSystem.enableEmission = true;
                eyeR.particleSystem.enableEmission = true;
                yield return new WaitForSeconds(timer);
                transform.parent.audio.Play();
                transform.parent.animation.Play();
                yield return new WaitForSeconds(0.3F);
                // The integer Range excludes 2, giving 0 or 1, so left and right are equally
                // likely.
                numberrange = UnityEngine.Random.Range(0, 2);
                if (playerStillOn)
                {
                    if (numberrange == 1)
                    {
                        playerScript.trapVelocity.x = 15;
                    }
                    else
                    {
                        playerScript.trapVelocity.x = -15;
                    }
                    // Launch is always 15 upward, sideways ±15.
                    playerScript.trapVelocity.y = 15;
                }
                eyeL.particleSystem.enableEmission = false;
                eyeR.particleSystem.enableEmission = false;
                platformSpun = false;
            }
        }
    }

    public virtual IEnumerator OnTriggerExit()
    {
        platformSpun = false;
        playerStillOn = false;
        yield return new WaitForSeconds(timer + 0.310f);
        playerStillOn = true;
    }

    public virtual void Main()
    {
    }
}
