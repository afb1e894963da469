using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the candle hero: wax is health, and it drains over time, on burning and on each shot.
/// Update runs either the death sequence or burn plus movement, never both in one frame.
/// </summary>
public class PlayerOLD : MonoBehaviour 
{
	//Shooting -------------------------------------
	public GameObject bullet;
	public GameObject bulletExplode;
	public GameObject bulletFreeze;
	GameObject currentBullet;
	public int shootFuel = 25;
	/// <summary>
	/// 0 means the hero last faced or moved left, 1 means right. Damage, jump, fall, idle and shoot
	/// animations and the bullet side all branch on it.
	/// </summary>
	public int lastInput = 0;
	
	float nextFire;  						// The next fire event
	public float bulletSpeed = 0.1f;		// The speed of the bullet
	public float fireRate = 0.4f;    		// Time between bullet fires

	//Health ---------------------------------------
	public GameObject graveStone; 
	public bool gravePlaced;

	CharacterController character; 			// Attached Component CC
	bool animationPlayed;
	public float maxSpeed = 20f; 			// The movement speed of the character

	public float speedBoast = 0;
	float maxSpeedOriginal;
	
	public float acceleration = 10f; 		// The movement acceleration of the character
	public float dampeningOnGround = 0.1f;	// The amount of dampening while on the ground
	public float dampeningInAir = 0.75f;	// The amount of dampening while in the air
	public float dampeningOnIce = 0f; 		// The amount of dampening while on ice
	bool candleJumped = false;
	public float jumpSpeed = 20f; 			// The jump speed of the character
	
	public float healthCur; 				// The current player health
	public float healthMax = 30f; 			// The maximum player health
	public float burnModifier; 				// The modifier applied to the current burn speed when burning
	public float burnHealthLose; 			// The amount of health lost when using the burn ability
	public float shotHealthLose; 			// The amount of health lost when using the shot ability
	public float burnCooldown = 0.5f; 		// The time in seconds it takes before burning is allowed again
	public float burnTime; 					// The amount of time you can burn
	float burnTimeCurrent; 					// The current amount of time the player has left to burn
	float burnCooldownCurrent;				// The current burn cooldown
	
	public float burnFlameSize = 1.2f;		// The size the flame goes to when burning
	float burnRangeMinOriginal;				// Used for temporarily changing the size of the flame when burning
	
	public GameObject spawn;				// The current spawn point of the player
	private LightEffects lightEffects; 

	private Animation animationController;
	
	// Our current velocity
	public Vector3 velocity = Vector3.zero;
	public Vector3 trapVelocity = Vector3.zero;
	

	int JumpedTimes = 0;
	float startJumpPos = 0;

	bool slowDownPlayer = false;
	public bool playerIsOnPlatform = false;
	public bool playerIsDamaged = false;

	public bool bIsBurning = false;		// Is the player currently burning?
	bool bJumpReleased = true;			// Has the player released jump?
	bool bIsFalling = true;				// Is the player falling?

	public float particleSpeedMod = 1.5f; // The modifier for the player's particle speed

	bool scaredFaceTurning = false;

	Vector3 innerMeshInitialScale; 		// The starting scale of the inner candle mesh
	public float curScale; 				// The current scale of the inner candle mesh
	
	float rotateLiquidAmount; 			// How much the liquid should rotate towards the center of the candle

	public int PlayerLives = 1; 		// The amount of player lives, don't think we'll ever use this, but we may
	float deathPauseTime = 1.5f; 		// The amount of time to pause before death
	public float deathPauseTimeCur; 	// The amount of time before death left
	
	public bool bIsDead = false; 		// Is the player dead?

	public bool candleFire = false;

	float forwardFallSpeed = 0.0f; 		// For platform A falling sequences
	
	public bool GameOver = false;

	public bool Hidden = false; 		// Is the player hidden from anything?
	public bool CantMove = false; 		// Is the player not allowed to move?
	public bool CanJump = true; 		// Is the player allowed to jump?
	public bool CanDamage = true; 		// Is the player allowed to take damage?
	public bool FOV_Max = false; 		// Can the player see everything? (True X-Ray vision)

	GameObject MainCamera; 				// The main camera
	GameObject LanternCam; 				// The Candle Lantern Camera

	Color healthDisColor; 				// The color of the health display
	
	public bool playerOnIce = false; 				// Is the player currently on ice?
	public bool keyboardInput = false; 				// Did the player press the Keyboard Input?

	public GameObject innerMesh; 					// The inner mesh of the candle (to be scaled as the candle burns)
	public ParticleSystem flameParticleSystem; 		// The particle system that is the candle flame
	public ParticleSystem DamageParticleSystem; 	// The particle system that is when the player takes damage
	public ParticleSystem MeltParticleSystem; 		// The particle system that is when the candle lands on the ground/hot substance
	public ParticleSystem SpawnParticleSystem; 		// The particle system that is when the candle is spawned
	public ParticleSystem nearDeathFlame; 			// The particle system that is the candle's barely lit flame 
	public ParticleSystem BurnParticleSystem; 		// The particle system is the burning particle system

	public AudioSource CandleHit;
	public AudioSource CandleHappy; // Used for if you are able to interact with something
	public AudioSource CandleBurn;
	public AudioSource CandleJump;
	public AudioSource CandleDead;
	public AudioSource CandleShoot;
	public AudioSource spawnSound;
	public AudioSource healthSound;

	public bool candleScared = false; 				// Is the candle facing away from the enemies?
	public bool candleHurting = false; 				// Is the candle face extra mad/hurting?
	
	private	Vector3 candleFaceOriginalScale; 		// The candle face original scale
	public GameObject candleFace; 					// Only changes the face mesh of the candle, no where else
	public Texture scaredFaceTexture; 				// The scared candle face
	Texture originalFaceTexture; 					// Original candle face
	public Texture madFaceTexture; 					// Mad candle face
	public Texture hurtFaceTexture; 				// A hurt candle face
	public float timeLeftBeforeAutoScare = 5.0f; 	// The time before the candle starts to act scared automatically (so the UI text doesn't constantly appear) 

	GUITexture fireballIcon; 						// The UI Icon for firing the ball

	//Properties ---------------------------------------------------------------
	public Vector3 Velocity {
		get{
			return velocity;
		}
	}
	
	void Start () {
		//Setup Three Attacks
		currentBullet = bullet;
		
		// The face on the candle that is changed to show other emotions
		originalFaceTexture = candleFace.renderer.material.mainTexture;
		
		// Gets the original max speed of the candle so it can be reinialized later
		maxSpeedOriginal = maxSpeed;
		
		// Initialization
		character = GetComponent<CharacterController>();
		lightEffects = GetComponentInChildren<LightEffects>();
		animationController = GetComponentInChildren<Animation>();
		spawn = GameObject.Find("Player Spawn");
		innerMeshInitialScale = innerMesh.transform.localScale;
		candleFaceOriginalScale = candleFace.transform.localScale;
		MainCamera = GameObject.FindWithTag("MainCamera");
		LanternCam = GameObject.FindWithTag("LanternCam");

		// Player didn't press any keyboard input yet
		keyboardInput = false;

		// Start assumes objects named "Fireball Icon" and "Player Spawn" and the MainCamera and
		// LanternCam tags exist. Later frames dereference them.
		fireballIcon = GameObject.Find("Fireball Icon").guiTexture;

		//Animation Controll
		animationController["Candle Celebration L"].layer = 1;
		animationController["Candle Celebration R"].layer = 1;
		// Reinitializes the player
		Reset ();
	}//Start
	
	public void Damage(float percent, bool bIgnoreBurn)
	{
		if(CanDamage)
		{
			// Takes a percentage of max health, not a flat amount. For example, percent 10 with
			// healthMax 30 removes 3 wax.
			healthCur -= (percent * healthMax / 100);
			
			if(lastInput == 0)
			{
				animationController["Candle Damage L"].wrapMode = WrapMode.Once;

				animationController.CrossFade ("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed = 1;
			}
			if(lastInput == 1)
			{
				animationController["Candle Damage R"].wrapMode = WrapMode.Once;
				animationController.CrossFade ("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed = 1;
			}
			
			DamageParticleSystem.Play ();
			CandleHit.pitch = Random.Range (0.9f, 1.2f);
			CandleHit.Play ();
			flameParticleSystem.Stop ();
			playerIsDamaged = true;
			
			// Wait puts the flame back on and clears playerIsDamaged after 0.25 s. Each hit starts
			// its own copy.
			StartCoroutine(Wait(0.25f));
			
			// This only sets the dead flag. Update's death branch runs the grave, animation and
			// respawn sequence.
			if (healthCur <= 0)
			{
				bIsDead = true;
				healthCur = 0;
			}
		}
	}
	
	public void DamageAmount(float amount, bool bIgnoreBurn)
	{
		if(CanDamage)
		{
			// Flat-amount version of Damage with the same effects. For example, amount 3 removes 3
			// wax regardless of healthMax.
			healthCur -= amount;
			
			if(lastInput == 0)
			{
				animationController["Candle Damage L"].wrapMode = WrapMode.Once;
				animationController.CrossFade ("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed = 1;
			}
			if(lastInput == 1)
			{
				animationController["Candle Damage R"].wrapMode = WrapMode.Once;
				animationController.CrossFade ("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed = 1;
			}
			
			DamageParticleSystem.Play ();
			CandleHit.pitch = Random.Range (0.9f, 1.2f);
			CandleHit.Play ();
			flameParticleSystem.Stop ();
			playerIsDamaged = true;
			StartCoroutine(Wait(0.25f));
			
			if (healthCur <= 0)
			{
				bIsDead = true;
				healthCur = 0;
			}
		}
	}

	IEnumerator CandleMove(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		CantMove = false;
	}

	IEnumerator normalFace(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		candleFace.renderer.material.mainTexture = originalFaceTexture;
	}

	IEnumerator jumpTimer(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		candleJumped = false;
	}

	/// <summary>
	/// Makes the face turn side to side
	/// </summary>
	IEnumerator scaredFaceTurn(float seconds)
	{
		// The flag keeps only one turn sequence running. The caller starts this every idle frame
		// while scared, so later calls end at once while one is in progress.
		if(!scaredFaceTurning)
		{
			scaredFaceTurning = true;
			yield return new WaitForSeconds(Random.Range(seconds, seconds + 1));
			candleFace.transform.localEulerAngles = new Vector3(0, -290, 0);
			yield return new WaitForSeconds(Random.Range(seconds, seconds + 1));
			candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
			scaredFaceTurning = false;
		}
	}
	
	IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		flameParticleSystem.Play ();
		
		playerIsDamaged = false;
	}
	IEnumerator AnimSpeedPos(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		animationController["Candle Walk R2"].speed = 1.2f;
	}
	IEnumerator AnimSpeedNeg(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		animationController["Candle Walk L2"].speed = 1.2f;
	}

	/// <summary>
	/// Changes the fall speed.
	/// </summary>
	public void FallForward(float speed)
	{
		forwardFallSpeed = speed; 
	}

	/// <summary>
	/// Keeps the hero invulnerable for a short time after respawn, then refills health. Reset set
	/// the camera smoothTime to 0 so the camera snaps to the spawn. It is put back to 0.2 here so
	/// following is smooth again.
	/// </summary>
	IEnumerator deathTimerCannotDamage(float seconds)
	{
		CanDamage = false;
		yield return new WaitForSeconds(seconds);
		healthCur = healthMax;
		CanDamage = true;
		
		MainCamera.GetComponent<CameraAttributes>().smoothTime = 0.2f;
	}

	void Update () 
	{
		if(candleHurting)
		{
			candleFace.renderer.material.mainTexture = hurtFaceTexture;
		}

		// Locks rotation and forces z to 0 every frame so collisions can never tip the candle or
		// push it off the 2D play plane.
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		// Trap pushes fade out on their own. At 60 fps x keeps about 93% per frame, and y fades
		// half as fast.
		trapVelocity.x = Mathf.Lerp(trapVelocity.x, 0.0f, 4.0f * Time.deltaTime);
		trapVelocity.y = Mathf.Lerp(trapVelocity.y, 0.0f, 2.0f * Time.deltaTime);

		transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        // Limit the health to the max health
        if (healthCur > healthMax)
            healthCur = healthMax;

        // If player is dead, continue playing dead sequence
        if (bIsDead || transform.position.y < -75.0f)
        {
			// No damaging when the player is dieing...you aint cheatin' so soon!
			CanDamage = false;
			
            // Decrease the time before death resets the player
            deathPauseTimeCur -= Time.deltaTime;

            // Play the damage particle system and stop the flame particle system
            DamageParticleSystem.Play();
            flameParticleSystem.Stop();
			
			if(!gravePlaced)
			{
				// Only one grave per death. The small random z offset keeps stacked graves from
				// z-fighting.
				GameObject clone;
				clone = Instantiate (graveStone, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z + Random.Range (0.1f, 0.26f)), transform.rotation) as GameObject;
				gravePlaced = true;
			}

            // If not already playing the death animation play it
            if (!animationController.IsPlaying("Candle Death L") && deathPauseTimeCur >= 0.75f)
            {
				if(!CandleDead.isPlaying)
				{
					CandleDead.Play ();
				}
                SpawnParticleSystem.Play();
                animationController["Candle Death L"].wrapMode = WrapMode.Once;
                animationController.CrossFade("Candle Death L", 0.1f);
                animationController["Candle Death L"].speed = 1.25f;
            }

            // Once the pause timer is up reset the player and increase the lives
            if (deathPauseTimeCur <= 0)
            {
                // Lives count up on each respawn. Nothing in this class ever reduces them.
                PlayerLives += 1;

                // clear the velocity
                trapVelocity = Vector3.zero;

                // reset the player stats (health, etc.)
                Reset();
            }
            // While dying, burning, input and movement are all skipped.
            return;
        }
		
		// Update Burning
		// The player dies once burning has used up his health
		if(!BurnUpdate())
		{
			bIsDead = true;
		}

        // Update the player's movement
        MoveUpdate();
	}//Update

    /// <summary>
    /// Updates the burn logic for the player (whether or not he's burning, the burn times, etc.)
    /// </summary>
    /// <returns>True if burn was successful, false if the player has died</returns>
    private bool BurnUpdate()
    {
        // Reduce the player's health (natural burn rate), multiply as well if the player is currently burning
		if(!GameOver)
        	healthCur -= (bIsBurning) ? Time.deltaTime * burnModifier : Time.deltaTime;
		
        // Set health equal to 0 and return false if health is 0, player has died 
        if (healthCur <= 0)
        {
            healthCur = 0;
            return false;
        }

        // Reduce the player's burning cooldown if his burn cooldown is greater than 0
        if (burnCooldownCurrent > 0)
            burnCooldownCurrent -= Time.deltaTime;

        // If the player presses down burn button, is not already burning, and his cooldown timer is reset
        if (Input.GetButtonDown("Burn") && !bIsBurning && burnCooldownCurrent < 0)
        {
			CandleBurn.Play ();
            // Players cooldown timer is zero
            burnCooldownCurrent = 0f;
			
			// Burn time timer is equal to burn time (resets the timer)
            burnTimeCurrent = burnTime;

            // Player is burning
            bIsBurning = true;

            // Start the burn particle system and the candles particle
            BurnParticleSystem.Play();
            // This multiply is undone by the divide when the burn ends and in Reset. Both must
            // stay paired, or the flame speed drifts with each burn.
            flameParticleSystem.startSpeed *= particleSpeedMod;
            
            //Speed Boost
            maxSpeed += speedBoast;
            
            //Decrease Health
            healthCur -= burnHealthLose;
        }
        if (bIsBurning)
        {
            // Reduce the time left to burn
            if (burnTimeCurrent > 0)
            {
                candleFace.renderer.material.mainTexture = madFaceTexture;

                burnTimeCurrent -= Time.deltaTime;
            }
            else if (burnTimeCurrent < 0)
            {
                candleFace.renderer.material.mainTexture = originalFaceTexture;

                // Player cannot burn anymore
                burnTimeCurrent = 0f;

                // Burn cooldown timer is changed to the burn cooldown (used later)
                burnCooldownCurrent = burnCooldown;

                // Player stops burning
                bIsBurning = false;

                // Player (candle) flame particle system is reset to normal
                flameParticleSystem.startSpeed /= particleSpeedMod;

                //Re-init Speed
                maxSpeed = maxSpeedOriginal;
            }
        }
        // Calculate the candle scale
        curScale = Mathf.Lerp(1.0f, 0.5f, (healthMax - healthCur) / healthMax);
        innerMesh.transform.localScale = new Vector3(innerMeshInitialScale.x, innerMeshInitialScale.y * curScale, innerMeshInitialScale.z);

        return true;
    }

    /// <summary>
    /// Updates the player's movement (Left and right input, input im the air (for adjusting), and collant checks
    /// </summary>
    private void MoveUpdate()
    {
        Vector3 moveInput = Vector3.zero;
        float accel = 0.0f;

        // If player presses left...
        if (((Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1))&&(!GameOver)&&(!CantMove))
        {
            // acceleration now has a negative value
            accel = -acceleration;
			
			lastInput = 0;

			if(Input.GetAxis("Dpad Hor") == -1)
			{
				// Player didn't press the keyboard
				keyboardInput = false;
			}
			else
			{
				// Player did press the keyboard
				keyboardInput = true;
			}
			
			candleFace.transform.localEulerAngles = new Vector3(0, -290, 0);
			candleScared = false;

			// Any movement input restarts the 5 s idle time before the scared animation plays on
			// its own.
			timeLeftBeforeAutoScare = 5.0f;
        }//if
        // Otherwise if player presses right...
        else if ((Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1) && !GameOver && !CantMove)
        {
            // acceleration now has a positive value
            accel = acceleration;
			
			lastInput = 1;
			
			if(Input.GetAxis("Dpad Hor") == 1)
			{
				// Player didn't press the keyboard
				keyboardInput = false;
			}
			else
			{
				// Player did press the keyboard
				keyboardInput = true;
			}
			
			candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
			candleScared = false;
			timeLeftBeforeAutoScare = 5.0f;
		}//if

        // HORIZONTAL CONTROLLER INPUT -------------------
        if (Input.GetAxis("Horizontal") < -0.8f && !GameOver && !CantMove)
        {
			if(Input.GetAxis("Horizontal") > -0.8f)
			{
				acceleration = 0;
			}
			
            accel = -acceleration;
			
			lastInput = 0;

			// Player didn't press the keyboard
			keyboardInput = false;
			
			candleFace.transform.localEulerAngles = new Vector3(0, -290, 0);
			candleScared = false;
			
			timeLeftBeforeAutoScare = 5.0f;
        }
        else if (Input.GetAxis("Horizontal") > 0.8f && !GameOver && !CantMove)
        {
			if(Input.GetAxis("Horizontal") < 0.8f)
			{
				acceleration = 0;
			}

            accel = acceleration;
			
			lastInput = 1;
			
			// Player didn't press the keyboard
			keyboardInput = false;
			
			candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
			candleScared = false;
			
			timeLeftBeforeAutoScare = 5.0f;
        }
        // ---------------------------------

        // Check the current acceleration, if it is 0...
        if (accel == 0)
        {
            // Dampen depending on if we're grounded or not
            if (character.isGrounded && !playerOnIce)
            {
                velocity.x = Mathf.Lerp(velocity.x, 0, 16 * Time.deltaTime);
            }
            else if (!playerOnIce)
            {
                velocity.x = Mathf.Lerp(velocity.x, 0, 8 * Time.deltaTime);
            }
        }
        // Otherwise add velocity to our player
        else
        {
            // The full acceleration is added once per frame with no deltaTime scaling, so speeding
            // up depends on frame rate. The clamp below then caps it at ±maxSpeed. For example,
            // with acceleration 10 and maxSpeed 20, the cap is reached on the second frame of
            // input.
            velocity.x += accel;
			if(playerOnIce)
			{
				velocity.x = Mathf.Lerp(velocity.x, 0, 0.1f * Time.deltaTime);
                trapVelocity.x = Mathf.Lerp(trapVelocity.x, 0.0f, 0.1f * Time.deltaTime);
			}

            // If our velocity is greater than maxspeed...
            if (velocity.x > maxSpeed)
            {
                // ...set it to maxspeed
                velocity.x = maxSpeed;
            }
            // Otherwise if our velocity is less than negative maxspeed...
            else if (velocity.x < -maxSpeed)
            {
                // ...set it to negative maxspeed
                velocity.x = -maxSpeed;
            }
        }

        // Call the jump method
        Jump();

        Fire();

        // Call the wall collision method
        CheckWallCollision();
		
		// Animation Control 
		if(character.isGrounded)
		{
			// Ground animations are skipped on the frame jump is pressed, so the jump clip started
			// in Jump is not crossfaded away.
			if(!Input.GetButtonDown("Jump"))
			{
				if((!animationController.IsPlaying("Candle Jump R")) 
				   && (!animationController.IsPlaying("Candle Jump L")))
				{
					// On ice, walk clips only play while input is held, so a slide with no input
					// shows the idle pose.
					if(((velocity.x > 0.5f) && (!playerOnIce || Input.GetButton("Move Right") || Input.GetAxis("Horizontal") > 0.8f)))
					{
						if(!animationController.IsPlaying("Candle Walk R2"))
						{
							animationController.CrossFade("Candle Walk R2", 0.2f);
							animationController["Candle Walk R2"].speed = 1.4f;
						}
						else if(bIsBurning && !animationController.IsPlaying("Candle Jump R"))
						{
							animationController.Play("Candle Sprint R");
						}
					}
					else if(((velocity.x < -0.5f) && (!playerOnIce || Input.GetButton("Move Left") || Input.GetAxis("Horizontal") < -0.8f)))
					{
						if(!animationController.IsPlaying("Candle Walk L2"))
						{
							animationController.CrossFade("Candle Walk L2", 0.2f);
							animationController["Candle Walk L2"].speed = 1.4f;
						}
						else if(bIsBurning && !animationController.IsPlaying("Candle Jump L"))
						{
							animationController.Play("Candle Sprint L");
						}
					}
					else 
					{
						if(!animationController.IsPlaying("Candle Idle L") && !bIsBurning && lastInput == 1 && !candleScared)
						{
							animationController.CrossFade ("Candle Idle L", 0.25f);
							animationController["Candle Idle L"].speed = 1;
						}
						if(!animationController.IsPlaying("Candle Idle R") && !bIsBurning && lastInput == 0 && !candleScared)
						{
							animationController.CrossFade ("Candle Idle R", 0.25f);
							animationController["Candle Idle R"].speed = 1;
						}

						// Changes the face to the scared face when hurting
						if(candleScared && !animationController.IsPlaying("Candle Scare R") || timeLeftBeforeAutoScare < 0)
						{
							animationController.CrossFade("Candle Shake", 0.5f);
							candleFace.renderer.material.mainTexture = scaredFaceTexture;

							// Starts the routine that makes the face turn
							StartCoroutine(scaredFaceTurn(1.0f));
						}
						else if(candleFace.renderer.material.mainTexture != madFaceTexture && !candleHurting)
						{
							candleFace.renderer.material.mainTexture = originalFaceTexture;
						}

						// Checks whether or not the candle should be scared
						if(!candleScared && !candleHurting && !GameOver)
						{
							if(animationController.IsPlaying("Candle Idle L") || animationController.IsPlaying("Candle Idle R"))
							{
								timeLeftBeforeAutoScare -= Time.deltaTime;
							}
						}
					}
				}
			}
		}
		
        // Move the character
        moveInput += velocity + trapVelocity;
        // Trap velocity adds on top of the player's own velocity. The sum is scaled by deltaTime
        // only here.
        character.Move(moveInput * Time.deltaTime);
    }//MoveUpdate

    void Fire()
    {
		// Stay at within range of our shot fuel variable
		if(shootFuel >= 25)
		{
			shootFuel = 25;
		}
        //Fire
		if (shootFuel > 0 && (Input.GetButton("Shoot")) && candleFire && (!GameOver))
		{
		// nextFire holds the time of the last shot. Holding Shoot with fireRate 0.4 gives at most
		// 2.5 shots per second.
		if(Time.time - nextFire > fireRate)
		{
			//Player isn't Scared
			candleScared = false;
			candleFace.renderer.material.mainTexture = madFaceTexture;
			
			//Scare player
			timeLeftBeforeAutoScare = 5.0f;
			
			// Holds the last time you pressed the button to fire
			nextFire = Time.time;

			// Deplete ammo
			shootFuel--;

			if(!fireballIcon.animation.IsPlaying("UI Fireball Animation"))
			{
				fireballIcon.animation.Play("UI Fireball Idle Animation");
			}
			// If the player is shooting to the right or has last been to the right 
			if (Input.GetButton("Move Right") || lastInput == 1)
			{
				GameObject clone;
				
				// Spawns the bullet object to the right of the player
				clone = Instantiate (currentBullet, new Vector3(transform.position.x + 0.55f, transform.position.y + 1.0f, transform.position.z), transform.rotation) as GameObject;
				
				// Sets the animation the player fires
				animationController.CrossFade ("Candle Shoot R", 0.05f);
				animationController["Candle Shoot R"].speed = 1.4f;
				
				// Plays the particular sound of whatever bullet the player is shooting
				CandleShoot.Play ();
				
				// Adds the force of the bullet to the right
				clone.rigidbody.AddForce(transform.right * bulletSpeed);
			}
			else if (Input.GetButton("Move Left") || lastInput == 0)
			{
				GameObject clone;
				
				// Spawns the bullet object to the left of the player
				clone = Instantiate(currentBullet, new Vector3(transform.position.x - 0.55f, transform.position.y + 1.0f, transform.position.z), transform.rotation) as GameObject;
				
				// Sets the animation the player fires
				animationController.CrossFade("Candle Shoot L", 0.05f);
				animationController["Candle Shoot L"].speed = 1.4f;

				// Plays the particular sound of whatever bullet the player is shooting
				CandleShoot.Play ();

				// Adds the force of the bullet to the left
				clone.rigidbody.AddForce(-transform.right * bulletSpeed);
			}
			StartCoroutine(normalFace(1f));
			
			//Decrease Health
			healthCur -= shotHealthLose;
		}
		}
	}
	
	public void Jump()
	{
		// If the player is not grounded...
		if (!character.isGrounded)
		{
			// Apply gravity; once falling at -12 or faster, play the falling animations (if they aren't already playing)
			velocity.y -= 30 * Time.deltaTime;
			if (velocity.y <= - 12)
			{
				velocity.y = - 12;
				if (!animationController.IsPlaying("Candle Fall L") && lastInput == 0)
				{
					animationController.CrossFade("Candle Fall L", 0.4f);
					animationController["Candle Fall L"].speed = 1;
				}
				if (!animationController.IsPlaying("Candle Fall R") && lastInput == 1)
				{
					animationController.CrossFade("Candle Fall R", 0.4f);
					animationController["Candle Fall R"].speed = 1;
				}
			}
		}
		// Otherwise if the player is grounded
		else
		{			
			// Object that the player is riding on
			if (playerIsOnPlatform)
			{
				// On a moving platform no downward push is applied, so the hero rides it without
				// sinking.
				velocity.y = 0;
			}
			else
			{
				// A small steady push down keeps the CharacterController touching the floor.
				// isGrounded reflects the last Move, and it would flicker on slopes and edges
				// without this push.
				velocity.y = -2.5f;
			}
		}
		// If the character hit something above
		if ( ( character.collisionFlags & CollisionFlags.Above ) != 0 )
		{
			// Make sure he can't move upwards anymore
			if (velocity.y > 0)
			{
				velocity.y = 0;
			}
			velocity.y -= 20 * Time.deltaTime;
		}
		
		// Resets each player jump when player is on the ground
		if (character.isGrounded && JumpedTimes > 0)
		{
			JumpedTimes = 0;
		}
		
		// JumpedTimes < 2 allows a ground jump plus one air jump. The counter only resets on
		// landing.
		if (CanJump && !candleJumped && Input.GetButtonDown("Jump") && JumpedTimes < 2)
		{
			candleJumped = true;
			
			// Set the player's velocity in the y direction
			velocity.y = jumpSpeed;

			// Play the jumping animation depending on which direction the player has been moving
			if (lastInput == 0 && JumpedTimes == 0)
			{
				// A first jump plays the clip for the facing side. The air jump plays the "2" clip
				// named for the opposite side at 1.75 speed.
				animationController.Play("Candle Jump L", PlayMode.StopAll);
			}
			else if (lastInput == 0 && JumpedTimes >= 1)
			{
				animationController["Candle Jump R2"].speed = 1.75f;
				animationController.Play("Candle Jump R2", PlayMode.StopAll);
			}
			if (lastInput == 1 && JumpedTimes == 0)
			{
				animationController.Play("Candle Jump R", PlayMode.StopAll);
			}
			else if (lastInput == 1 && JumpedTimes >= 1)
			{
				animationController["Candle Jump L2"].speed = 1.75f;
				animationController.Play("Candle Jump L2", PlayMode.StopAll);
			}
			CandleJump.Play ();
			JumpedTimes += 1;
		}
		// candleJumped is cleared in the same frame it is set, so it only blocks re-entry within
		// this call.
		if (candleJumped == true)
		{
			candleJumped = false;
		}
	}//JumpMethod
	
	void CheckWallCollision()
	{
		// Let's check for wall collision on left and right
		if (velocity.x != 0 || velocity.y != 0)
		{
			// Touching a wall stops all horizontal movement, including trap pushes, so the hero
			// does not keep pressing into it.
			if ( ( character.collisionFlags & CollisionFlags.Sides) != 0 )
			{
				// The player has hit a wall
				velocity.x = 0;
                trapVelocity.x = 0.0f;
                trapVelocity.y = 0.0f;
			}
		}
		if (!bIsFalling && ( character.collisionFlags & CollisionFlags.Above ) != 0 )
		{
			bIsFalling = true;
		}
	}//CheckWallCollision

	private void Reset()
	{
		candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
		candleFace.renderer.material.mainTexture = originalFaceTexture;

		//Reinit
		MainCamera.GetComponent<CameraAttributes>().smoothTime = 0f;
		gravePlaced = false;

		//Floor Settings
		playerIsOnPlatform = false;

        // set player position to his spawn
		animationController.CrossFade("Candle Idle L", 0.5f);
		animationController["Candle Idle L"].speed = 1;
        // Moving the transform directly teleports the hero. Unparenting it means a platform it was
        // riding no longer carries it.
        transform.position = spawn.transform.position;

        SpawnParticleSystem.Play();
		spawnSound.Play ();

        // Stops the candle melt particle system
        MeltParticleSystem.Stop();

        // Reset the player's parent (not sure if we need this really...)
        transform.parent = null;

        // Velocity set to zero
        velocity = Vector3.zero;
		maxSpeed = maxSpeedOriginal;

        // Player jump released updated to true
        bJumpReleased = true;
        // Player is falling updated to true
        bIsFalling = true;

        // If player is burning, reset his flame's particle speed
        if (bIsBurning)
        {
            // Undoes the burn's flame speed multiply only if a burn was active, so the flame speed
            // returns to normal.
            flameParticleSystem.startSpeed /= particleSpeedMod;
        }
        // Player is not burning
        bIsBurning = false;

        // Reinitialize his death pause timer
        deathPauseTimeCur = deathPauseTime;

        // Start the particle system for the flame
        flameParticleSystem.Play();
		// Burn timer end
		burnCooldownCurrent = -0.1f;
        forwardFallSpeed = 0.0f;
        burnTime = burnTime;
        burnCooldown = burnCooldown;
        healthCur = healthMax;

        // Player is not dead
        bIsDead = false;

		//Disable Lantern Cam - Enable Main Camera
		MainCamera.camera.enabled = true;
		MainCamera.GetComponent<AudioListener>().enabled = true;
		LanternCam.camera.enabled = false;
		LanternCam.GetComponent<AudioListener>().enabled = false;
		
		//Start
		StartCoroutine(deathTimerCannotDamage(0.5f));
		
		Hidden = false;
		CanJump = true; 		// Is the player allowed to jump?
		CantMove = false; 		// Is the player not allowed to move?
	}
	
}//PlayerScript
