/*
 * Swaps the object's texture to match the latest input. A key press shows PCButton, and a stick
 * pushed past 0.8 in any direction or a held joystick button 0 to 14 shows the gamepad texture
 * chosen in Start.
 */
using UnityEngine;

public class buttonsPerPlatform : MonoBehaviour {
	
	public Texture PCButton;
	public Texture XboxButton;
	public Texture PS4Button;
	
	private Texture button;

	// Use this for initialization
	public virtual void Start () {
		button = XboxButton;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(Input.anyKeyDown){
			transform.renderer.material.mainTexture = PCButton;
		}
		// This check runs after the key check, so a frame that matches both ends on the gamepad
		// texture.
		if(Input.GetAxis("Vertical") > 0.8 || Input.GetAxis("Vertical") < -0.8 || Input.GetAxis("Horizontal") > 0.8 || Input.GetAxis("Horizontal") < -0.8 ||
		   Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) || Input.GetKey(KeyCode.JoystickButton2) || Input.GetKey(KeyCode.JoystickButton3) ||
		   Input.GetKey(KeyCode.JoystickButton4) || Input.GetKey(KeyCode.JoystickButton5) || Input.GetKey(KeyCode.JoystickButton6) || Input.GetKey(KeyCode.JoystickButton7) ||
		   Input.GetKey(KeyCode.JoystickButton8) || Input.GetKey(KeyCode.JoystickButton9) || Input.GetKey(KeyCode.JoystickButton10) || Input.GetKey(KeyCode.JoystickButton11) ||
		   Input.GetKey(KeyCode.JoystickButton12) || Input.GetKey(KeyCode.JoystickButton13) || Input.GetKey(KeyCode.JoystickButton14)
		   ) {
			transform.renderer.material.mainTexture = button;
		}
	}
}
