/*
 * Rigidbody player controller. Each Update runs Move, Jump and a new Burn coroutine, then damps
 * horizontal velocity, adds a fixed fall step and clamps vertical speed. Three child trigger
 * sensors found in Start report ground and wall contact, and their flags gate walking, animations
 * and the jump reset. Burn raises speed for a short time, and Move reads speed every frame, so the
 * boost shows up as faster walking.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerScript : MonoBehaviour
{
	public float speed = 5;
	public float sprint = 2;
	public float burnTime = 0.75f;
	
	public float jumpSpeed = 12;
	private float distToGround;
	public float groundDetectRange;
	
	private RaycastHit hit;
	
	public int jumpTimes = 0;
	
	private bool facingRight = true;
	
	private float speedOriginal;	
	
	private bool candleIsBurning = false;
	private bool doubleJump = false;
	
	private Transform playerGround;	
	private PlayerGroundCollisionCheck playerGroundScript;
	
	private Transform playerSideL;
	private PlayerSidesCollisionCheck playerSidesScriptL;
	
	private Transform playerSideR;
	private PlayerSidesCollisionCheck playerSidesScriptR;

	public virtual void Start()
	{		
		playerGround = transform.FindChild("Ground Collision");	
		playerGroundScript = playerGround.GetComponent("PlayerGroundCollisionCheck") as PlayerGroundCollisionCheck;
		
		playerSideL = transform.FindChild("Sides Collision L");	
		playerSidesScriptL = playerSideL.GetComponent("PlayerSidesCollisionCheck") as PlayerSidesCollisionCheck;
		
		playerSideR = transform.FindChild("Sides Collision R");	
		playerSidesScriptR = playerSideR.GetComponent("PlayerSidesCollisionCheck") as PlayerSidesCollisionCheck;
		
		distToGround = collider.bounds.extents.y;
		speedOriginal = speed;
		
		animation["Candle Jump L2"].speed = 1.75f;
		animation["Candle Jump R2"].speed = 1.75f;
	}
	
	public virtual void Update ()
	{
		Move();
		Jump();
		
		// A coroutine starts every frame, but it ends at once unless Burn was pressed on that same
		// frame.
		StartCoroutine(Burn());
		
		// Eases x toward 0 by 5% of the gap each frame, so 5 becomes 4.75. Move overwrites x while
		// a direction is held, so this mostly slows the player after release.
		rigidbody.velocity = new Vector3(Mathf.Lerp(rigidbody.velocity.x, 0, 0.05f), rigidbody.velocity.y, rigidbody.velocity.z);
		
		
		// Fixed fall step per frame. y is then clamped to the range -9 to 12, so a jump at
		// jumpSpeed 12 starts at the cap.
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y - 0.6f, rigidbody.velocity.z);
		
		if(rigidbody.velocity.y > 12)
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 12, rigidbody.velocity.z);
		
		if(rigidbody.velocity.y < -9)
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, -9, rigidbody.velocity.z);
		
		// Runs after Jump, so on the press frame the button is still held and the count is not
		// wiped while the ground sensor still reports contact.
		if(playerGroundScript.isGrounded == true && Input.GetButton("Jump")== false)
			jumpTimes = 0;
		
		Debug.Log(jumpTimes);
	}
	
	
	
	/// <summary>
	/// Sets x velocity straight to plus or minus speed, but only when that side's sensor reports no
	/// wall. When neither direction moves the player, the idle clip for the facing side fades in if
	/// the player is grounded and not burning.
	/// </summary>
	public virtual void  Move (){
		
		// Both directions are tested. If both are held, left runs first and wins; each direction's
		// return skips the idle animations.
		if(Input.GetButton("Move Left") || Input.GetAxis("Horizontal") < -0.3f || Input.GetAxis("Dpad Hor") == -1)
			
			if(!playerSidesScriptL.isHittingSide)
			{			
				facingRight = false;
			
				float velocity = -speed;
				
				rigidbody.velocity = new Vector3(velocity, rigidbody.velocity.y, rigidbody.velocity.z);
				
				// The walk clip is skipped while burning, while airborne or during the first-jump
				// clip, so it does not cut those off.
				if(candleIsBurning == false && playerGroundScript.isGrounded == true && !animation.IsPlaying("Candle Jump L"))
				{
					animation["Candle Walk L2"].speed = 1.4f;
					animation.CrossFade("Candle Walk L2", 0.1f);
				}
				
				return;
			}
		
		if(Input.GetButton("Move Right") || Input.GetAxis("Horizontal") > 0.3f || Input.GetAxis("Dpad Hor") == 1)
			
			if(!playerSidesScriptR.isHittingSide)
			{ 
				facingRight = true;
	
				float velocity2 = speed;
				
				rigidbody.velocity = new Vector3(velocity2, rigidbody.velocity.y, rigidbody.velocity.z);
				
				if(candleIsBurning == false && playerGroundScript.isGrounded == true && !animation.IsPlaying("Candle Jump R"))
				{
					animation["Candle Walk R2"].speed = 1.4f;
					animation.CrossFade("Candle Walk R2", 0.1f);
				}
				
				return;
			}
			
		if(!animation.IsPlaying("Candle Idle L") && playerGroundScript.isGrounded == true && candleIsBurning == false && facingRight == false)
		{
			animation.CrossFade("Candle Idle L", 0.5f);	
			animation["Candle Idle L"].speed = 1;
		}
	
		if(!animation.IsPlaying("Candle Idle R") && playerGroundScript.isGrounded == true && candleIsBurning == false && facingRight == true)
		{
			animation.CrossFade("Candle Idle R", 0.5f);	
			animation["Candle Idle R"].speed = 1;
		}
	}
	
	/// <summary>
	/// Allows two jumps between ground resets. Each sets y velocity to jumpSpeed and replaces any
	/// fall speed. The second jump plays the opposite side's clip, so facing left plays "Candle
	/// Jump R2".
	/// </summary>
	public virtual void  Jump (){
		if(Input.GetButtonDown("Jump") && jumpTimes < 2)
		{			
			if(jumpTimes == 0)
			{
				if(facingRight == false)
					animation.Play("Candle Jump L", PlayMode.StopAll);
				
				if(facingRight == true)
					animation.Play("Candle Jump R", PlayMode.StopAll);
				
				jumpTimes++;
				
				float velocity = jumpSpeed;
				
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, velocity, rigidbody.velocity.z);
			}
			
			else if(jumpTimes == 1)
			{	
				if(facingRight == false)
					animation.Play("Candle Jump R2", PlayMode.StopAll);
				
				if(facingRight == true)
					animation.Play("Candle Jump L2", PlayMode.StopAll);
				
				jumpTimes++;
				
				float velocity2 = jumpSpeed;
								
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, velocity2, rigidbody.velocity.z);
			}
			
		}
	}
	
	/// <summary>
	/// Pressing Burn while moving adds sprint to speed for burnTime seconds, e.g. 5 + 2 = 7 for
	/// 0.75 s, and then speed returns to speedOriginal. A second press during that time adds sprint
	/// again, and the first sprint to end resets speed to the original.
	/// </summary>
	public virtual IEnumerator Burn (){
		if(Input.GetButtonDown("Burn"))
		{
			candleIsBurning = true;
			
			if (rigidbody.velocity.x < 0) 
			{
				if(playerGroundScript.isGrounded == true)
					animation.Play("Candle Sprint L");
				
				
				speed += sprint;
				
				yield return new WaitForSeconds(burnTime);
				
				candleIsBurning = false;
				speed = speedOriginal;
			}
			
			// Tested after the left sprint's wait, on the velocity at that moment.
			if (rigidbody.velocity.x > 0) 
			{	
				if(playerGroundScript.isGrounded == true)
					animation.Play("Candle Sprint R");
				
				speed += sprint;
				
				yield return new WaitForSeconds(burnTime);
				
				candleIsBurning = false;
				speed = speedOriginal;
			}
			
			// Pressed standing still, neither sprint runs, so the burn ends at once.
			candleIsBurning = false;
		}	
	}
}
