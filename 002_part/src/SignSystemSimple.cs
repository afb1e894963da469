/*
 * Pops up a controls sign whenever any collider enters its trigger, and folds it away on exit. The
 * background texture follows the last input device used. Start plays the popup backwards so it
 * starts hidden and shows XboxControls. Update then switches to PCControls on any key press, or to
 * XboxControls on a strong stick push or joystick buttons 0 to 14. The controller check runs
 * second, so a frame with both ends on XboxControls.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SignSystemSimple : MonoBehaviour
{
    public Texture PCControls;
    public Texture PS4Controls;
    public Texture XboxControls;
    private Transform sign;
    private Transform background;
    private bool hintDisplayed;

    public virtual void Start()
    {
        sign = transform.FindChild("Sign");
        background = sign.transform.FindChild("Background");
        sign.animation["Sign Popup Animation"].normalizedTime = 1f;
        sign.animation["Sign Popup Animation"].speed = -1f;
        sign.animation.Play();
        background.renderer.material.mainTexture = XboxControls;
    }

    public virtual void Update()
    {
        if (Input.anyKeyDown)
        {
            background.renderer.material.mainTexture = PCControls;
        }
        // Axes must pass 0.8 in either direction, so a stick resting near its centre does not
        // switch the texture.
        if (Input.GetAxis("Vertical") > 0.8f || Input.GetAxis("Vertical") < -0.8f || Input.GetAxis("Horizontal") > 0.8f || Input.GetAxis("Horizontal") < -0.8f || Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) || Input.GetKey(KeyCode.JoystickButton2) || Input.GetKey(KeyCode.JoystickButton3) || Input.GetKey(KeyCode.JoystickButton4) || Input.GetKey(KeyCode.JoystickButton5) || Input.GetKey(KeyCode.JoystickButton6) || Input.GetKey(KeyCode.JoystickButton7) || Input.GetKey(KeyCode.JoystickButton8) || Input.GetKey(KeyCode.JoystickButton9) || Input.GetKey(KeyCode.JoystickButton10) || Input.GetKey(KeyCode.JoystickButton11) || Input.GetKey(KeyCode.JoystickButton12) || Input.GetKey(KeyCode.JoystickButton13) || Input.GetKey(KeyCode.JoystickButton14))
        {
            background.renderer.material.mainTexture = XboxControls;
        }
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // Keeps a second collider entering while the sign is up from replaying the sound and
        // popup.
        if (!hintDisplayed)
        {
            hintDisplayed = true;
            audio.Play();
            sign.animation["Sign Popup Animation"].normalizedTime = 0;
            sign.animation["Sign Popup Animation"].speed = 1f;
            sign.animation.Play();
        }
    }

    public virtual void OnTriggerExit()
    {
        // Any exit clears the guard and hides the sign, even if another collider is still inside.
        hintDisplayed = false;
        sign.animation["Sign Popup Animation"].normalizedTime = 1f;
        sign.animation["Sign Popup Animation"].speed = -1f;
        sign.animation.Play();
    }

    public virtual void Main()
    {
    }
}
