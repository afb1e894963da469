/*
 * Pops up a sign with up to three button icons and a plus object when the player enters its
 * trigger, and hides it again on exit. Start decides once which parts stay visible: the background
 * only if displaySign is set, each icon only if its keyboard texture is assigned, and no icons or
 * plus at all when displayButton is false. It then plays the popup backwards so the sign starts
 * hidden. On entry the icons get keyboard or controller textures based on the player's
 * keyboardInput at that moment.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SignSystem : MonoBehaviour
{
    public bool displayButton;
    public bool displaySign;
    public Texture keyboardButton;
    public Texture xboxButton;
    public Texture PS4Button;
    public Texture keyboardButton1;
    public Texture xboxButton1;
    public Texture PS4Button1;
    public Texture keyboardButton2;
    public Texture xboxButton2;
    public Texture PS4Button2;
    private Texture button;
    private Texture button1;
    private Texture button2;
    private Transform sign;
    private Transform background;
    private Transform buttonObject;
    private Transform buttonObject1;
    private Transform buttonObject2;
    private Transform plusObject;
    private bool hintDisplayed;
    private GameObject player;
    private Player playerScript;

    public virtual void Start()
    {
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
        sign = transform.FindChild("Sign");
        buttonObject = sign.transform.FindChild("Button");
        buttonObject1 = sign.transform.FindChild("Button1");
        buttonObject2 = sign.transform.FindChild("Button2");
        plusObject = sign.transform.FindChild("Plus");
        background = sign.transform.FindChild("Background");
        if (!displaySign)
        {
            background.renderer.active = false;
        }
        // The keyboard texture alone decides whether a slot is shown, so a slot with only a
        // controller texture stays hidden.
        if (keyboardButton == null)
        {
            buttonObject.renderer.active = false;
        }
        if (keyboardButton1 == null)
        {
            buttonObject1.renderer.active = false;
        }
        if (keyboardButton2 == null)
        {
            buttonObject2.renderer.active = false;
        }
        // Turns off all icons and the plus regardless of the earlier per-slot checks.
        if (!displayButton)
        {
            buttonObject.renderer.active = false;
            buttonObject1.renderer.active = false;
            buttonObject2.renderer.active = false;
            plusObject.renderer.active = false;
        }
        sign.animation["Sign Popup Animation"].normalizedTime = 1f;
        sign.animation["Sign Popup Animation"].speed = -1f;
        sign.animation.Play();
        // Controller icons always use the Xbox set, because these fields are assigned only here.
        button = xboxButton;
        button1 = xboxButton1;
        button2 = xboxButton2;
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.name == "Player")
        {
            // Sound, popup and texture choice run only while hintDisplayed is false.
            if (!hintDisplayed)
            {
                audio.Play();
                sign.animation["Sign Popup Animation"].normalizedTime = 0;
                sign.animation["Sign Popup Animation"].speed = 1f;
                sign.animation.Play();
                // Textures are picked once per entry. Changing input device while inside keeps the
                // old icons until the next entry.
                if (playerScript.keyboardInput)
                {
                    buttonObject.renderer.material.mainTexture = keyboardButton;
                    buttonObject1.renderer.material.mainTexture = keyboardButton1;
                    buttonObject2.renderer.material.mainTexture = keyboardButton2;
                }
                else
                {
                    if (playerScript.keyboardInput == false)
                    {
                        buttonObject.renderer.material.mainTexture = button;
                        buttonObject1.renderer.material.mainTexture = button1;
                        buttonObject2.renderer.material.mainTexture = button2;
                    }
                }
            }
        }
    }

    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.name == "Player")
        {
            // Reverse playback from the end folds the sign away.
            sign.animation["Sign Popup Animation"].normalizedTime = 1f;
            sign.animation["Sign Popup Animation"].speed = -1f;
            sign.animation.Play();
        }
    }

    public virtual void Main()
    {
    }
}
