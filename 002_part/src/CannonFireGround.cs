/*
 * Lets the player stand at a ground cannon, tilt it and fire projectiles to the right. While the
 * player is inside the trigger, their movement is locked, their candle fire is turned off, and a
 * button hint and the aiming arm are shown; leaving the trigger undoes all of this. Each frame
 * Update polls input and starts a raise, lower or shoot coroutine. The angleTimer and hasShot
 * flags make extra starts do nothing until the previous step's wait has ended. Tilting changes
 * both the arm's z rotation and the shot's y velocity, so the aim and the trajectory move
 * together.
 */
using UnityEngine;
using System.Collections;

public class CannonFireGround : MonoBehaviour
{
public GameObject bullet;
public Vector2 bulletSpeedL;
public Vector2 bulletSpeedR;
public float fireRate = 1;
public float hintDisplay =5;
public Texture keyboardButton;
public Texture xboxButton;
public Texture PS4Button;
Texture button;
Transform fire;
Transform lightFlash;
Transform smoke;
Transform hint;
Transform Cannon;
Transform CannonAngleR;
private bool playerOn;
private bool hasShot;
private bool angleTimer;

GameObject player; 
 Player playerScript;
int lastInput;


public virtual void Start ()
{

	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");

	hint = this.transform.FindChild("Hint 3D");
	Cannon = this.transform.FindChild("Cannon");
	smoke = this.transform.FindChild("Smoke");
	fire = this.transform.FindChild("Fire");
	lightFlash = this.transform.FindChild("Light");
	CannonAngleR = this.transform.FindChild("Cannon Angle R");
	hint.transform.active = false;
	CannonAngleR.transform.active = false;
	// The hint defaults to the Xbox texture; on entry the keyboard texture replaces it when the
	// player uses keyboard input.
	button = xboxButton;
}

public virtual void OnTriggerEnter ( Collider  hit  )
{
	if(hit.name == "Player"){
	playerOn = true;
	playerScript.CantMove = true;
	playerScript.candleFire = false;
	hint.transform.active = true;
	CannonAngleR.transform.active = true;

		if(playerScript.keyboardInput)
		hint.renderer.material.mainTexture = keyboardButton;
	if(!playerScript.keyboardInput)
	hint.renderer.material.mainTexture = button;	
	}
}


public virtual void OnTriggerExit ( Collider  hit  )
{
	if(hit.name == "Player"){
	playerOn = false;
	playerScript.CantMove = false;
	playerScript.candleFire = true;
	hint.transform.active = false;
	CannonAngleR.transform.active = false;
	}
}


public virtual void Update (){

		if(playerOn)
		if(Input.GetButton("Move Right")  || Input.GetAxis("Dpad Hor") == 1 || Input.GetAxis("Horizontal") > 0.8f)
			lastInput = 1;

		if(playerOn)
		if(Input.GetButton("Move Up")  || Input.GetAxis("Vertical") < -0.4f )
			StartCoroutine(cannonRaise());
		else if(Input.GetButton("Move Down") || Input.GetAxis("Vertical") > 0.4f)
			StartCoroutine(cannonLower());

		if(playerOn)
		if(Input.GetButton("Shoot")  || Input.GetAxis("Shoot") >= 0.4f )
			StartCoroutine(ShootCannonRight());	
}

public virtual IEnumerator ShootCannonRight ()
{
		if(!hasShot){
				// The shot spawns 0.5 to the right of and 0.25 above the cannon, and collision
				// between it and the cannon's own collider is ignored.
				GameObject shot = (GameObject)Instantiate(bullet,new Vector3(Cannon.transform.position.x +0.5f,Cannon.transform.position.y+0.25f,Cannon.transform.position.z), transform.rotation);
				Physics.IgnoreCollision(shot.GetComponent(typeof(Collider)) as Collider, Cannon.GetComponent(typeof(Collider)) as Collider);
				fire.particleSystem.Play();
				smoke.particleSystem.Play();
				shot.rigidbody.velocity = bulletSpeedR;
				hasShot = true;
				audio.pitch = Random.Range(0.6f,1f);
				audio.Play();
				lightFlash.transform.active = true;
				yield return new WaitForSeconds(0.05f);
				lightFlash.transform.active = false;
				// The full gap between shots is 0.05 plus fireRate seconds, for example 1.05 s
				// with the default of 1.
				yield return new WaitForSeconds(fireRate);
				hasShot = false;
		}
}

public virtual IEnumerator cannonRaise (){
		// Each step adds 1 to the y velocity and 2 degrees of tilt. This check still allows a
		// raise from 11 to 12, after which raises stop. cannonLower mirrors this and stops once y
		// reaches 2.
		if(bulletSpeedR.y <= 11 && !angleTimer){
			angleTimer = true;
			bulletSpeedR.y += 1;
			Quaternion rotation = CannonAngleR.rotation;
			Vector3 angles = rotation.eulerAngles;
			angles.z += 2;
			rotation.eulerAngles = angles;
			CannonAngleR.rotation = rotation;
			CannonAngleR.audio.Play();
			yield return new WaitForSeconds(0.15f);
			angleTimer = false;
		}
}

public virtual IEnumerator cannonLower (){
		if(bulletSpeedR.y >= 3 && !angleTimer){
			angleTimer = true;
			bulletSpeedR.y -= 1;
			Quaternion rotation = CannonAngleR.rotation;
			Vector3 angles = rotation.eulerAngles;
			angles.z -= 2;
			rotation.eulerAngles = angles;
			CannonAngleR.rotation = rotation;
			CannonAngleR.audio.Play();
			yield return new WaitForSeconds(0.15f);
			angleTimer = false;
		}
}
}
