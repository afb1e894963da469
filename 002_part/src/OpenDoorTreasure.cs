/*
 * Waits until BabyCandleLight's static count reaches 5 or more, then runs a one-time cutscene of
 * about seven seconds. It locks the player and freezes the balloon, fades the camera over to the
 * door, plays the door animation, fades back to the player and then releases everything.
 */
using UnityEngine;
using System.Collections;

public class OpenDoorTreasure : MonoBehaviour {
	
	public AudioClip DoorOpen;
	
	bool doorOpened = false;
	
	public float tiltDirection = 0;
	
	public float offSetX;
	
	GameObject player;
	Player playerScript;
	
	Camera MainCamera;
	CameraAttributes camMainScript;
	float camSpeed;
	float camSpeedTemp;
	
	Transform doorLight;
	
	GameObject balloon;
	BalloonMove balloonScript;
	
	public void Start ()
	{
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		camMainScript = (CameraAttributes) MainCamera.GetComponent("CameraAttributes");
		
		camSpeed = camMainScript.smoothTime;
		// When the cutscene ends, the camera's smoothTime is set to this value.
		camSpeedTemp = 0.2f;
		
		doorLight = transform.FindChild("Door Light");
		
		balloon = GameObject.FindWithTag("Balloon");
		if(balloon)balloonScript = (BalloonMove)balloon.GetComponent("BalloonMove");
	}
	
	public void Update()
	{
		if(doorOpened == false && BabyCandleLight.babyCandlesLit >= 5) StartCoroutine(openDoor());
	}
	
	public IEnumerator openDoor()
	{
		
		playerScript.GameOver = true;
		playerScript.CanDamage = false;
		playerScript.CanJump = false;
		
		if(balloon)balloonScript.FreezeBalloon = true;
		
		// The flag is set before the first yield, so Update doesn't start a second cutscene on the
		// next frame.
		doorOpened = true;
		
		yield return new WaitForSeconds(1);
		
		doorLight.light.enabled = true;
		camMainScript.smoothTime = 0;
		camMainScript.SendMessage("fadeOut");
		yield return new WaitForSeconds(0.5f);
		
		camMainScript.target = transform;
		camMainScript.offset.x = offSetX;
		// eulerAngles returns a copy, so the angles are edited and then written back whole.
		Vector3 tiltAngles = MainCamera.transform.eulerAngles;
		tiltAngles.y = tiltDirection;
		MainCamera.transform.eulerAngles = tiltAngles;
		yield return new WaitForSeconds(0.5f);
		
		camMainScript.SendMessage("fadeIn");
		
		animation.Play();
		// The door animation gets four seconds before the camera fades back.
		yield return new WaitForSeconds(4);
		
		camMainScript.SendMessage("fadeOut");
		yield return new WaitForSeconds(0.5f);

		
		camMainScript.target = player.transform;
		camMainScript.offset.x = 0;
		Vector3 resetAngles = MainCamera.transform.eulerAngles;
		resetAngles.y = 0;
		MainCamera.transform.eulerAngles = resetAngles;
		yield return new WaitForSeconds(0.5f);
		camMainScript.SendMessage("fadeIn");
		
		camMainScript.smoothTime = camSpeedTemp;
		doorLight.light.enabled = false;
		
		
		playerScript.GameOver = false;
		playerScript.CanDamage = true;
		playerScript.CanJump = true;
		
		if(balloon)balloonScript.FreezeBalloon = false;
	}
}
