/*
 * A trigger zone that shows a button hint while the player stands in it and, when the player
 * pushes the right direction, fades the camera out, moves the player to templePosition, and fades
 * back in. Start caches the player, camera, smoothing value, activateObject and the hint child,
 * and plays the hint animation backwards so it starts hidden. OnTriggerStay returns an
 * IEnumerator, so Unity starts a new coroutine for it on every physics step the player stays
 * inside. Because of that, the animPlayed, batsReleased and soundplayed flags keep each effect
 * from restarting, and OnTriggerExit resets them. The activate flag on activateObject, set by
 * activateYes and activateNo, gates all of the stay logic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SecretEntrance : MonoBehaviour
{
    public Transform templePosition;
    public Texture keyboardButton;
    public Texture xboxButton;
    public Texture PS4Button;
    private Texture button;
    public bool entrance = true;
    /// <summary>
    /// Object-typed flag read through RuntimeServices.ToBool. It stays true for the whole roughly
    /// one-second transition, so stay coroutines started meanwhile skip the teleport.
    /// </summary>
    private object soundplayed;
    private Camera MainCamera;
    /// <summary>
    /// Camera smoothTime captured in Start, so it can be put back after the teleport zeroes it.
    /// </summary>
    private float camSpeed;
    private float camSpeedTemp;
    private Transform bats;
    private bool batsReleased;
    private bool animPlayed;
    public AudioClip batSound;
    public bool releaseBats;
    private GameObject player;
    private Player playerScript;
    private CameraAttributes camScript;
    private Transform hint;
    private activateObject activateScript;

    public virtual void Start()
    {
        soundplayed = false;
        MainCamera = GameObject.FindWithTag("MainCamera").camera;
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
        activateScript = (activateObject)transform.transform.GetComponent(typeof(activateObject));
        camScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
        camSpeed = camScript.smoothTime;
        camSpeedTemp = 0.2f;
        hint = transform.FindChild("Button");
        // Starting at normalizedTime 1 with speed -1 plays the popup in reverse from its end,
        // leaving the hint in its hidden pose.
        hint.animation["Temple Button Popup Animation"].normalizedTime = 1f;
        hint.animation["Temple Button Popup Animation"].speed = -1f;
        hint.animation.Play();
        if (transform.name == "Cave Entrance")
        {
            bats = transform.FindChild("Bats");
        }
        // Set only here, so non-keyboard players always see xboxButton.
        button = xboxButton;
    }

    public virtual void activateYes()
    {
        // OnTriggerStay does nothing while this shared flag is false.
        activateScript.activate = true;
    }

    public virtual void activateNo()
    {
        activateScript.activate = false;
    }

    public virtual IEnumerator OnTriggerStay(Collider hit)
    {
        if (activateScript.activate)
        {
            if (hit.gameObject.name == "Player")
            {
                // Plays the popup forward once per visit, not on every physics step; OnTriggerExit
                // clears it.
                if (!animPlayed)
                {
                    animPlayed = true;
                    hint.animation["Temple Button Popup Animation"].normalizedTime = 0;
                    hint.animation["Temple Button Popup Animation"].speed = 1f;
                    hint.animation.Play();
                }
                if (transform.name == "Cave Entrance")
                {
                    if (!batsReleased)
                    {
                        if (releaseBats)
                        {
                            // Set before the 1.5 s wait so stay coroutines started during the
                            // burst don't trigger it again. It is cleared on exit, so bats can fly
                            // again on the next visit while releaseBats is true.
                            batsReleased = true;
                            audio.PlayOneShot(batSound);
                            bats.particleSystem.Play();
                            yield return new WaitForSeconds(1.5f);
                            bats.particleSystem.Stop();
                        }
                    }
                }
                // Re-evaluated on every stay step, so switching devices while inside updates the
                // hint texture.
                if (playerScript.keyboardInput)
                {
                    hint.renderer.material.mainTexture = keyboardButton;
                }
                else
                {
                    if (playerScript.keyboardInput == false)
                    {
                        hint.renderer.material.mainTexture = button;
                    }
                }
            }
            if (entrance)
            {
                if (hit.gameObject.name == "Player")
                {
                    // Entering needs the Vertical axis below -0.8 (-0.9 passes, -0.5 does not),
                    // the Move Up button, or Dpad Vert at exactly 1.
                    if (Input.GetAxis("Vertical") < -0.8f || Input.GetButton("Move Up") || Input.GetAxis("Dpad Vert") == 1)
                    {
                        if (!RuntimeServices.ToBool(soundplayed))
                        {
                            soundplayed = true;
                            // These player flags are held for the transition and restored after
                            // fadeIn.
                            playerScript.GameOver = true;
                            playerScript.CanDamage = false;
                            // Smoothing is zero while the position jumps and goes back to camSpeed
                            // after fade-in.
                            camScript.smoothTime = 0;
                            MainCamera.SendMessage("fadeOut");
                            // The move happens 0.5 s after fadeOut, and fadeIn follows 0.5 s
                            // later, about 1 s in total.
                            yield return new WaitForSeconds(0.5f);
                            hit.transform.position = templePosition.transform.position;
                            yield return new WaitForSeconds(0.5f);
                            MainCamera.SendMessage("fadeIn");
                            // This restores the camSpeed read in Start.
                            camScript.smoothTime = camSpeed;
                            playerScript.GameOver = false;
                            playerScript.CanDamage = true;
                            // Cleared last, so a new transition can start only after this one has
                            // fully finished.
                            soundplayed = false;
                        }
                    }
                }
            }
            // Leaving uses the opposite input (Vertical above 0.8, Move Down, or Dpad Vert at -1)
            // and the same sequence, which also moves the player to templePosition.
            if (!entrance)
            {
                if (hit.gameObject.name == "Player")
                {
                    if (Input.GetAxis("Vertical") > 0.8f || Input.GetButton("Move Down") || Input.GetAxis("Dpad Vert") == -1)
                    {
                        if (!RuntimeServices.ToBool(soundplayed))
                        {
                            soundplayed = true;
                            playerScript.GameOver = true;
                            playerScript.CanDamage = false;
                            camScript.smoothTime = 0;
                            MainCamera.SendMessage("fadeOut");
                            yield return new WaitForSeconds(0.5f);
                            hit.transform.position = templePosition.transform.position;
                            yield return new WaitForSeconds(0.5f);
                            MainCamera.SendMessage("fadeIn");
                            camScript.smoothTime = camSpeed;
                            playerScript.GameOver = false;
                            playerScript.CanDamage = true;
                            soundplayed = false;
                        }
                    }
                }
            }
        }
    }

    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.name != "Player") return;
        if (transform.name == "Cave Entrance")
        {
            batsReleased = false;
        }
        animPlayed = false;
        // The hint is reversed only while active. If the zone was deactivated with the player
        // inside, the hint keeps its current pose.
        if (activateScript.activate)
        {
            hint.animation["Temple Button Popup Animation"].normalizedTime = 1f;
            hint.animation["Temple Button Popup Animation"].speed = -1f;
            hint.animation.Play();
        }
    }

    public virtual void Main()
    {
    }
}
