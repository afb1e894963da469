/*
 * Runs a candle character moved by a CharacterController on the z = 0 plane, whose health drains
 * over time and with every burn, shot or hit. Start caches components and original values, then
 * calls Reset to place the candle at the spawn point. Each Update pins rotation and depth, decays
 * trapVelocity and clamps health. If the candle is dead or below y = -75 it plays a timed death
 * sequence ending in Reset; otherwise BurnUpdate and then MoveUpdate run. MoveUpdate calls Jump,
 * Fire and CheckWallCollision before the single Move call, and coroutines restore flags, face
 * texture and flame after fixed delays.
 */
using UnityEngine;
using System.Collections;

public class PlayerOLD1 : MonoBehaviour {
	public GameObject bullet;
	public GameObject bulletExplode;
	public GameObject bulletFreeze;
	
	/// <summary>
	/// Prefab that Fire clones for every shot; Start sets it to bullet.
	/// </summary>
	private GameObject currentBullet;
	/// <summary>
	/// 0 means left and 1 means right; it picks mirrored animations and face angles, and the
	/// default shot direction.
	/// </summary>
	public int lastInput;
	/// <summary>
	/// Each shot spends one unit; Fire caps it at 25 and refuses to shoot at zero.
	/// </summary>
	public int shootFuel = 25;
	public float bulletSpeed = 0.1f;
	public float fireRate = 0.4f;
	/// <summary>
	/// Time.time of the last shot; a new shot needs more than fireRate seconds since then.
	/// </summary>
	private float nextFire;
	public GameObject graveStone;
	public bool gravePlaced = false;
	
	private CharacterController character;
	private bool animationPlayed = false;
	/// <summary>
	/// Added to maxSpeed when a burn starts; the burn's end and Reset restore maxSpeedOriginal
	/// instead of subtracting it.
	/// </summary>
	public float speedBoast = 0.0f;
	private float maxSpeedOriginal;
	public float dampeningOnIce;
	public float maxSpeed = 20.0f;
	public float acceleration = 10.0f;
	public float dampeningOnGround = 0.1f;
	public float dampeningInAir = 0.75f;
	public float jumpSpeed = 20.0f;
	
	private bool candleJumped = false;
	
	public float healthMax = 30.0f;
	/// <summary>
	/// Kept within 0..healthMax: Update clamps the top and the death paths clamp the bottom. It
	/// drives the inner mesh's height.
	/// </summary>
	public float healthCur;
	/// <summary>
	/// Health lost per second while burning, in place of the normal one per second.
	/// </summary>
	public float burnModifier;
	public float burnHealthLose;
	public float burnCooldown = 0.5f;
	public float shotHealthLose;
	public float burnFlameSize = 1.2f;
	public float burnTime;
	/// <summary>
	/// Counts down from burnTime during a burn; the burn ends once it drops below zero.
	/// </summary>
	private float burnTimeCurrent;
	/// <summary>
	/// Counts down after a burn; a new burn needs it strictly below zero.
	/// </summary>
	private float burnCooldownCurrent;
	private float burnRangeMinOriginal;
	
	public GameObject spawn;
	private LightEffects lightEffects;
	private Animation animationController;
	
	private	bool bJumpReleased = true;
	private	bool bIsFalling = true;
	/// <summary>
	/// x comes from input and y from gravity and jumps; MoveUpdate adds trapVelocity before moving.
	/// </summary>
	public Vector3 velocity = Vector3.zero;
	public bool inBalloon = false;
	/// <summary>
	/// External push added to every move; it decays toward zero in Update and is cleared on wall
	/// hits and on respawn.
	/// </summary>
	public Vector3 trapVelocity = Vector3.zero;
	
	public float particleSpeedMod = 1.5f;
	
	/// <summary>
	/// Jumps since the candle last touched ground; allowing values 0 and 1 gives a double jump.
	/// </summary>
	private int JumpedTimes = 0;
	
	private float startJumpPos = 0;
	
	private bool slowDownPlayer;
	public Vector3 Velocity{get{return velocity;}}
	public bool playerIsOnPlatform;
	public bool playerIsDamaged;
	public bool bIsBurning;
	private bool scaredFaceTurning = false;
	private Vector3 innerMeshInitialScale;
	public float curScale;
	private float rotateLiquidAmount;
	public GameObject innerMesh;
	
	public ParticleSystem flameParticleSystem;
	public ParticleSystem DamageParticleSystem;
	public ParticleSystem MeltParticleSystem;
	public ParticleSystem SpawnParticleSystem;
	public ParticleSystem nearDeathFlame;
	public ParticleSystem BurnParticleSystem;
	
	public AudioSource CandleHit;
	public AudioSource CandleHappy;
	public AudioSource CandleBurn;
	public AudioSource CandleJump;
	public AudioSource CandleDead;
	public AudioSource CandleShoot;
	public AudioSource spawnSound;
	public AudioSource healthSound;
	
	/// <summary>
	/// Counts down from deathPauseTime while dead; respawn happens when it reaches zero.
	/// </summary>
	public float deathPauseTimeCur = 0.0f;
	
	private float deathPauseTime = 1.5f;
	
	public bool bIsDead = false;
	/// <summary>
	/// Raised by one on each respawn.
	/// </summary>
	public int PlayerLives = 1;
	
	private float forwardFallSpeed;
	
	public bool candleFire = false;
	
	public bool GameOver = false;
	public bool Hidden = false;
	
	public bool CanJump = true;
	public bool CantMove = false;
	public bool FOV_Max = false;
	public bool CanDamage = true;
	public bool poisoned = false;
	
	private GameObject MainCamera = null;
	private Color healthDisColor;
	public bool playerOnIce;
	
	public bool keyboardInput = false;
	/// <summary>
	/// Seconds of idling before the scared shake; movement and shots reset it to 5.
	/// </summary>
	public float timeLeftBeforeAutoScare = 5;
	public bool candleScared = false;
	public bool candleHurting = false;
	
	public GameObject candleFace;
	private Vector3 candleFaceOriginalScale;
	public Texture scaredFaceTexture;
	private Texture originalFaceTexture;
	public Texture madFaceTexture;
	public Texture hurtFaceTexture;
	public Transform poisonedSmoke;
	private LineRenderer poisonedLightning;
	
	public Transform halo;
	
	private GUITexture fireballIcon;
	// Use this for initialization
	void Start () {
		currentBullet = bullet;
		originalFaceTexture = candleFace.renderer.material.mainTexture;
		maxSpeedOriginal = maxSpeed;
		character = GetComponent<CharacterController>();
		poisonedLightning = GetComponent<LineRenderer>();
		lightEffects = GetComponentInChildren<LightEffects>();
		animationController = GetComponentInChildren<Animation>();
		
		spawn = GameObject.Find("Player Spawn");
		innerMeshInitialScale = innerMesh.transform.localScale;
		candleFaceOriginalScale = candleFace.transform.localScale;
		MainCamera = GameObject.FindWithTag("MainCamera");
		keyboardInput = false;
		
		
		fireballIcon = GameObject.Find("Fireball Icon").guiTexture;

				
		// Layer 1 keeps the celebration clips apart from the other clips, which all stay on the
		// default layer.
		animationController["Candle Celebration L"].layer = 1;
		animationController["Candle Celebration R"].layer = 1;
		
		// Reset needs spawn, MainCamera, originalFaceTexture and maxSpeedOriginal, which are all
		// cached above.
		Reset();
	}
	
	
	/// <summary>
	/// Removes a percentage of healthMax, e.g. percent 10 with healthMax 30 removes 3. It does
	/// nothing while CanDamage is false, such as during respawn protection.
	/// </summary>
	public void Damage(float percent, bool bIgnoreBurn)
	{
		if(CanDamage)
		{
			healthCur = healthCur - ((percent * healthMax)/100);
			
			if(lastInput == 0)
			{
				animationController["Candle Damage L"].wrapMode = WrapMode.Once;
				animationController.CrossFade("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed = 1;
			}
			if(lastInput == 1)
			{
				animationController["Candle Damage R"].wrapMode = WrapMode.Once;
				animationController.CrossFade("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed = 1;
			}
			DamageParticleSystem.Play();
			CandleHit.pitch = Random.Range(0.9f, 1.2f);
			CandleHit.Play();
			// The flame stays off until the Wait coroutine turns it back on 0.25 s later.
			flameParticleSystem.Stop();
			playerIsDamaged = true;
			StartCoroutine(Wait(0.25f));
			// Only flags death; Update runs the death sequence on the next frame.
			if(healthCur <= 0)
			{
				bIsDead = true;
				healthCur = 0;
			}
		}
	}
	
	/// <summary>
	/// Same as Damage, except that amount is subtracted from health as given.
	/// </summary>
	public void DamageAmount(float amount, bool bIgnoreBurn)
	{
		if(CanDamage)
		{
			healthCur = healthCur - amount;
			
			if(lastInput == 0)
			{
				animationController["Candle Damage L"].wrapMode = WrapMode.Once;
				animationController.CrossFade("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed = 1;
			}
			if(lastInput == 1)
			{
				animationController["Candle Damage R"].wrapMode = WrapMode.Once;
				animationController.CrossFade("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed = 1;
			}
			DamageParticleSystem.Play();
			CandleHit.pitch = Random.Range(0.9f, 1.2f);
			CandleHit.Play();
			flameParticleSystem.Stop();
			playerIsDamaged = true;
			StartCoroutine(Wait(0.25f));
			if(healthCur <= 0)
			{
				bIsDead = true;
				healthCur = 0;
			}
		}
	}
	
	
	
	/// <summary>
	/// Clears CantMove after the delay, so a caller sets CantMove and then starts this.
	/// </summary>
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
	/// MoveUpdate starts this on every scared idle frame; the scaredFaceTurning guard lets only one
	/// run at a time. Each run turns the face left, then right, after 1 to 2 s random pauses.
	/// </summary>
	IEnumerator scaredFaceTurn(float seconds)
	{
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
	
	/// <summary>
	/// Ends the damaged state that Damage and DamageAmount begin.
	/// </summary>
	IEnumerator Wait(float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		flameParticleSystem.Play();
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

	public void FallForward(float speed)
	{
		forwardFallSpeed = speed;
	}
	
	/// <summary>
	/// Respawn protection: damage is ignored for the delay, then health is refilled. The camera's
	/// smoothTime goes back from the 0 that Reset set, so the camera snaps to the spawn point only
	/// at first.
	/// </summary>
	IEnumerator deathTimerCannotDamage(float seconds)
	{
		CanDamage = false;
		yield return new WaitForSeconds(seconds);
		healthCur = healthMax;
		CanDamage = true;
		MainCamera.GetComponent<CameraAttributes>().smoothTime = 0.2f;
	}
	
	/// <summary>
	/// Ends poison after the delay; Update then also switches off the lightning renderer.
	/// </summary>
	IEnumerator poisonedTimer(float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		poisoned = false;
		poisonedSmoke.particleSystem.enableEmission = false;
		
	}
	// Update is called once per frame
	void Update () {
		// Keeps the poison smoke and lightning in step with the poisoned flag every frame.
		if(poisoned == true && poisonedSmoke.particleSystem.enableEmission == false)
		{
			poisonedSmoke.particleSystem.enableEmission = true;
			poisonedLightning.enabled = true;
		}
		else if(poisoned == false)
		{
			poisonedSmoke.particleSystem.enableEmission = false;
			poisonedLightning.enabled = false;
		}
		if(candleHurting == true)
		{
			candleFace.renderer.material.mainTexture = hurtFaceTexture;
		}
		
		// Holds the candle upright and on the z = 0 plane whatever the controller did.
		transform.rotation = Quaternion.Euler(0, 0, 0);
		// Framerate-relative decay: at 60 fps each frame keeps about 93% of x (factor 4/60) and
		// about 97% of y.
		trapVelocity.x = Mathf.Lerp(trapVelocity.x, 0, 4 * Time.deltaTime);
		trapVelocity.y = Mathf.Lerp(trapVelocity.y, 0, 2 * Time.deltaTime);
		Vector3 newPosition = transform.position;
		newPosition.z = 0;

		transform.position = newPosition;
		
		if(healthCur > healthMax)
		{
			healthCur = healthMax;
		}
		
		// Death is either flagged or caused by falling below y = -75.
		if(bIsDead || transform.position.y < -75.0f)//Player death
		{
			CanDamage = false;
			deathPauseTimeCur -= Time.deltaTime;
			DamageParticleSystem.Play();
			flameParticleSystem.Stop();
			
			// gravePlaced limits each death to one grave, placed 0.5 up with a small random z
			// offset.
			if(gravePlaced == false)
			{
			GameObject grave = Instantiate(graveStone,
					new Vector3(transform.position.x, transform.position.y+0.5f, transform.position.z + Random.Range(0.1f, 0.26f)),
					transform.rotation) as GameObject;
			gravePlaced = true;
			
			}
			
				// The death clip can only start during the first 0.75 s of the 1.5 s pause.
				if(!animationController.IsPlaying("Candle Death L") && deathPauseTimeCur >= 0.75f)
				{
					if(CandleDead.isPlaying == false){CandleDead.Play();}
					SpawnParticleSystem.Play();
					animationController["Candle Death L"].wrapMode = WrapMode.Once;
					animationController.CrossFade("Candle Death L", 0.1f);
					animationController["Candle Death L"].speed = 1.25f;
				}
			// Once the pause runs out, Reset respawns the candle with full health.
			if(deathPauseTimeCur <= 0)
			{
				PlayerLives +=1;
				trapVelocity = Vector3.zero;
				Reset();
			}
			// Skips burning and movement for the whole death sequence.
			return;
		}
		
		// A false result means health ran out during this frame's drain.
		if(!BurnUpdate())
		{
			// Update burning
			bIsDead = true;
		}
		
		MoveUpdate();
		
	}
	
	/// <summary>
	/// Drains health, handles the burn ability and rescales the inner mesh, and returns false once
	/// health hits zero. At one unit per second, an idle candle with healthMax 30 lasts 30 s.
	/// </summary>
	bool BurnUpdate()
	{
		if(!GameOver)
		{
			healthCur -= bIsBurning ? Time.deltaTime * burnModifier :  Time.deltaTime;
		}
		
		
		if(healthCur <= 0.0f)
		{
			healthCur = 0.0f;
			return false;
		}
		
		// Cooldown between burns
		if(burnCooldownCurrent > 0.0f)
		{
			burnCooldownCurrent -= Time.deltaTime;
		}
		
		// Begin a burn
		if(Input.GetButtonDown("Burn") 
			&& !bIsBurning && burnCooldownCurrent < 0.0f)
		{
			if(CandleBurn.isPlaying == false){CandleBurn.Play();}
			burnCooldownCurrent = 0.0f;
			burnTimeCurrent = burnTime;
			bIsBurning = true;
			BurnParticleSystem.Play();
			halo.animation.Play();
			// The particle speed is multiplied here and divided at the burn's end or in Reset,
			// which returns it to its base value.
			flameParticleSystem.startSpeed *= particleSpeedMod;
			


			maxSpeed += speedBoast;
			
			// Lose health when using burn
			healthCur -= burnHealthLose;
		}
		
		// Time left burning
		if(bIsBurning)
		{
			// The mad face is reapplied every frame of the burn; when the burn ends the normal
			// face comes back and the cooldown starts.
			if(burnTimeCurrent > 0.0f)
			{
				candleFace.renderer.material.mainTexture = madFaceTexture;
				burnTimeCurrent -= Time.deltaTime;
			}
			else if(burnTimeCurrent < 0.0f)
			{
				candleFace.renderer.material.mainTexture = originalFaceTexture;
				burnTimeCurrent = 0.0f;
				burnCooldownCurrent = burnCooldown;
				bIsBurning = false;
				flameParticleSystem.startSpeed /= particleSpeedMod;
				
				maxSpeed = maxSpeedOriginal;
			}
		}
		
		// Shrinks with lost health, e.g. 15 of 30 gives t = 0.5 and scale 0.75, and zero health
		// gives half height.
		curScale = Mathf.Lerp(1.0f, 0.5f, (healthMax-healthCur)/healthMax);
		innerMesh.transform.localScale = new Vector3(innerMeshInitialScale.x, innerMeshInitialScale.y * curScale, innerMeshInitialScale.z);
		
		return true;
	}
	
	/// <summary>
	/// Builds horizontal velocity from input, updates jumping, shooting and wall contact, picks
	/// ground animations, then moves the controller once with velocity plus trapVelocity.
	/// </summary>
	void MoveUpdate()
	{
		Vector3 move = Vector3.zero;
		float moveVelocity = 0.0f;
		
		// Move input checks
		if((Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1) &&
			(character.collisionFlags & CollisionFlags.Sides) == 0 && !GameOver)
				{
					if(!CantMove)
					{if(!poisoned){moveVelocity = -acceleration;}
					else if(poisoned){moveVelocity = acceleration;}}
					
					lastInput = 0; // left is last input
				// keyboardInput records whether the button rather than the D-pad gave the input.
				if(Input.GetAxis("Dpad Hor") == -1)
				{keyboardInput = false;}
				else{keyboardInput = true;}
				candleFace.transform.localEulerAngles = new Vector3(0, -290, 0);
				candleScared = false;
				timeLeftBeforeAutoScare = 5;
			}
			
			else if((character.collisionFlags & CollisionFlags.Sides) == 0 && !GameOver)
			{
				if (Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1)
				{
					if(!CantMove)
					{if(!poisoned){moveVelocity = acceleration;}
					else if(poisoned){moveVelocity = -acceleration;}}
						
					lastInput = 1; // right is last input
					if(Input.GetAxis("Dpad Hor") == 1)
							{keyboardInput = false;}
							else{keyboardInput = true;}
				candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
				candleScared = false;
				timeLeftBeforeAutoScare = 5;
				}
			}
		
		
		// Analog stick past 0.8 in either direction; it overwrites any value the buttons set this
		// frame.
		if(Input.GetAxis("Horizontal") < -0.8 && !GameOver && !CantMove)
		{
			if(Input.GetAxis("Horizontal") > -0.8)
			{acceleration = 0;}
			if(!CantMove)
			{if(!poisoned){moveVelocity = -acceleration;}
			else if(poisoned){moveVelocity = acceleration;}}	
						lastInput = 0; // left is last input
							keyboardInput = false;
				candleFace.transform.localEulerAngles = new Vector3(0, -290, 0);
				candleScared = false;
				timeLeftBeforeAutoScare = 5;
		}
		else if(Input.GetAxis("Horizontal") > 0.8 && !GameOver && !CantMove)
		{
			if(Input.GetAxis("Horizontal") < 0.8)
			{acceleration = 0;}
			if(!CantMove)
			{if(!poisoned){moveVelocity = acceleration;}
			else if(poisoned){moveVelocity = -acceleration;}}
							lastInput = 1; // right is last input
							keyboardInput = false;
				candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
				candleScared = false;
				timeLeftBeforeAutoScare = 5;
		}
		// Slow down if there is no left/right input this frame
		if(moveVelocity == 0)
		{
			
			if(character.isGrounded && playerOnIce == false)
			{
				velocity.x = Mathf.Lerp(velocity.x, 0, 16 * Time.deltaTime);
			}
			else if(playerOnIce == false)
			{
				velocity.x = Mathf.Lerp(velocity.x, 0, 8 * Time.deltaTime);
			}
		}
		
		else
		{
			// The full acceleration is added per frame, not scaled by time, then clamped; with 10
			// and a cap of 20 the cap is reached in two frames.
			velocity.x += moveVelocity;
			
			if(playerOnIce == true)
			{
				velocity.x = Mathf.Lerp(velocity.x, 0, 0.1f * Time.deltaTime);
				trapVelocity.x = Mathf.Lerp(trapVelocity.x, 0, 0.1f * Time.deltaTime);
			}
				
			if(velocity.x > maxSpeed) velocity.x = maxSpeed;
			else if(velocity.x < -maxSpeed) velocity.x = -maxSpeed;
		}
		
		// Jump sets y, and CheckWallCollision zeroes x after a side hit, both before the move
		// below uses velocity.
		Jump();
		Fire();
		CheckWallCollision();

		// Ground animations are chosen only when no jump starts this frame and no jump clip is
		// playing.
		if(character.isGrounded == true && Input.GetButtonDown("Jump") == false)
		{
		
			if((animationController.IsPlaying("Candle Jump R") || animationController.IsPlaying("Candle Jump L")) == false)
			{
				// On ice the walk clip needs held input, so sliding alone does not animate
				// walking.
				if(velocity.x > 0.2f && (!playerOnIce || Input.GetButton("Move Right") || 
					Input.GetAxis("Horizontal") > 0.8))
				{
					if(!animationController.IsPlaying("Candle Walk R2") && !animationController.IsPlaying("Candle Push R"))
					{
						animationController.CrossFade("Candle Walk R2", 0.1f);
						animationController["Candle Walk R2"].speed = 1.4f;
					}
						else if(bIsBurning == true && !animationController.IsPlaying("Candle Jump R"))
						{
							// Animation	
							animationController.Play("Candle Sprint R");	
						}
				}
				
				else if(velocity.x < -0.2f && (!playerOnIce || Input.GetButton("Move Left") || 
					Input.GetAxis("Horizontal") < -0.8))
				{
					if(!animationController.IsPlaying("Candle Walk L2") && !animationController.IsPlaying("Candle Push L"))
					{
						animationController.CrossFade("Candle Walk L2", 0.1f);
						animationController["Candle Walk L2"].speed = 1.4f;
					}
						else if(bIsBurning == true && !animationController.IsPlaying("Candle Jump L"))
						{
							// Animation	
							animationController.Play("Candle Sprint L");	
						}
				}
				
				else
				{
				// The idle clip named L plays when the last input was right (1), and the R clip
				// when it was left.
				if(!animationController.IsPlaying("Candle Idle L") && !bIsBurning && lastInput == 1 && candleScared == false)
				{
						animationController.CrossFade("Candle Idle L", 0.5f);
						animationController["Candle Idle L"].speed = 1.0f;
				}
				if(!animationController.IsPlaying("Candle Idle R") && !bIsBurning && lastInput == 0 && candleScared == false)
				{
						animationController.CrossFade("Candle Idle R", 0.5f);
						animationController["Candle Idle R"].speed = 1.0f;
				}
				
				// The shake runs when the candle is scared or the idle countdown has expired.
				if((candleScared == true && !animationController.IsPlaying("Candle Scare R")) || timeLeftBeforeAutoScare < 0)
				{
					animationController.CrossFade("Candle Shake", 0.5f);
					candleFace.renderer.material.mainTexture = scaredFaceTexture;
					StartCoroutine(scaredFaceTurn(1));
				}
				else if(candleFace.renderer.material.mainTexture != madFaceTexture
						&& candleHurting == false)
				{
					candleFace.renderer.material.mainTexture = originalFaceTexture;
				}
				if(candleScared == false && candleHurting == false && GameOver == false)
				{
					if(animationController.IsPlaying("Candle Idle L") || animationController.IsPlaying("Candle Idle R"))
					{
						timeLeftBeforeAutoScare -= Time.deltaTime;
					}
				}
				}
					
			}
	
		}
		
		// Frame-rate independent move; the collisionFlags it sets are what the next frame's checks
		// read.
		move += velocity + trapVelocity;
		character.Move(move * Time.deltaTime);
		
	}
	
		
	
	/// <summary>
	/// Fires at most once per fireRate while the candle can shoot. It aims right, left, up or down
	/// in that order of priority, costs one fuel and shotHealthLose health, and shows the mad face
	/// for 1 s.
	/// </summary>
	void Fire(){
		
		// Caps fuel at 25 whatever added to it.
		if(shootFuel >= 25){
			shootFuel = 25;
			}
		
		if(shootFuel>0 && Input.GetButton("Shoot") && candleFire == true && !GameOver && Time.time - nextFire > fireRate)
		{
			candleScared = false;
				candleFace.renderer.material.mainTexture = madFaceTexture;
				timeLeftBeforeAutoScare = 5;
				nextFire = Time.time;
				shootFuel -= 1;
			// A neutral vertical stick with no up or down button makes the shot follow the facing
			// direction.
			if(Input.GetButton("Move Right") || 
				Input.GetAxis("Horizontal") > 0.8 || 
				(lastInput == 1 && Input.GetAxis("Vertical") > -0.4f && Input.GetAxis("Vertical") < 0.4f && !Input.GetButton("Move Up") && !Input.GetButton("Move Down")))
				{
		            // Spawns 0.55 ahead of the candle and 1.0 up.
		            GameObject tempBullet = Instantiate(currentBullet,
		                                                new Vector3(transform.position.x+0.55f, transform.position.y + 1.0f, transform.position.z),
		                                                transform.rotation) as GameObject;
					animationController.CrossFade("Candle Shoot R", 0.05f);
					animationController["Candle Shoot R"].speed = 1.4f;
					CandleShoot.Play();
		        	tempBullet.rigidbody.AddForce(transform.right*bulletSpeed);
					
				}
				
			else if (Input.GetButton("Move Left") || 
				Input.GetAxis("Horizontal") < -0.8 ||
				(lastInput == 0 && Input.GetAxis("Vertical") > -0.4f && Input.GetAxis("Vertical") < 0.4f && !Input.GetButton("Move Up") && !Input.GetButton("Move Down"))) 
			{
	            GameObject tempBullet = Instantiate(currentBullet,
	                                                new Vector3(transform.position.x-0.55f, transform.position.y + 1.0f, transform.position.z),
	                                                transform.rotation) as GameObject;
				animationController.CrossFade("Candle Shoot L", 0.05f);
				animationController["Candle Shoot L"].speed = 1.4f;
				CandleShoot.Play();
	        	tempBullet.rigidbody.AddForce(-transform.right*bulletSpeed);
			}
			else if(Input.GetButton("Move Up") || Input.GetAxis("Vertical") < -0.4f)
			{
				GameObject tempBullet = Instantiate(currentBullet,
	                                                new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z),
	                                                transform.rotation) as GameObject;
				animationController.CrossFade("Candle Push L", 0.05f);
				animationController["Candle Push L"].speed = 2.0f;
				CandleShoot.Play();
	        	tempBullet.rigidbody.AddForce(transform.up*bulletSpeed);
			}
			else if(Input.GetButton("Move Down") || Input.GetAxis("Vertical") > 0.4f)
			{
				GameObject tempBullet = Instantiate(currentBullet,
	                                                new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z),
	                                                transform.rotation) as GameObject;
				animationController.CrossFade("Candle Push R", 0.05f);
				animationController["Candle Push R"].speed = 2.0f;
				CandleShoot.Play();
	        	tempBullet.rigidbody.AddForce(-transform.up*bulletSpeed);
			}
			
			StartCoroutine(normalFace(1));
			healthCur -= shotHealthLose;
        
		}
		
	}
	
	/// <summary>
	/// Applies gravity of 30 per second squared with fall speed capped at 12, and starts the fall
	/// clip once falling at the cap. It resets the jump count on the ground and starts first or
	/// second jumps.
	/// </summary>
	public void Jump(){
		if(!character.isGrounded)
		{ // gravity
			velocity.y -= 30*Time.deltaTime;
			if(velocity.y <= -12)
			{
				velocity.y = -12;
				
				if(animationController.IsPlaying("Candle Fall L") == false && lastInput == 0)
				{
					animationController.CrossFade("Candle Fall L", 0.4f);
					animationController["Candle Fall L"].speed = 1.0f;
				}
				
				if(animationController.IsPlaying("Candle Fall R") == false && lastInput == 1)
				{
					animationController.CrossFade("Candle Fall R", 0.4f);
					animationController["Candle Fall R"].speed = 1.0f;
				}
			}
				        
		}
		else if(playerIsOnPlatform)
			velocity.y = 0;
		else{
			// On the ground a small downward speed keeps the controller in contact; on a platform
			// y is zeroed instead.
			velocity.y = -2.5f;
			}
		
		// After a head bump, upward speed is dropped and an extra pull is added.
		if((character.collisionFlags & CollisionFlags.Above) != 0)
		{
			// If we hit our head, fall back down
			if(velocity.y > 0) velocity.y = 0;
			velocity.y -= 20*Time.deltaTime;
		}
		
		if(character.isGrounded && JumpedTimes > 0)
		{
			JumpedTimes = 0;
		}
		
		// Because JumpedTimes resets only on the ground, one extra jump is possible in the air.
		if(CanJump && !candleJumped && Input.GetButtonDown("Jump") && JumpedTimes < 2) // if you press jump...
		{	
		    candleJumped = true;
		    velocity.y = jumpSpeed; // ...move up
			// Animation
			if(lastInput == 0 && JumpedTimes == 0)
			{
				animationController.Play("Candle Jump L", PlayMode.StopSameLayer);
			}
			else if(lastInput == 0 && JumpedTimes == 1)
			{
				animationController["Candle Jump R2"].speed = 1.75f;
				animationController.Play("Candle Jump R2", PlayMode.StopSameLayer);
			}
			
			if(lastInput == 1 && JumpedTimes == 0)
			{
				animationController.Play("Candle Jump R", PlayMode.StopSameLayer);
			}
			else if(lastInput == 1 && JumpedTimes == 1)
			{
				animationController["Candle Jump L2"].speed = 1.75f;
				animationController.Play("Candle Jump L2", PlayMode.StopSameLayer);
			}
			
			
			CandleJump.Play();
			JumpedTimes += 1;
		}
		
		// Cooldown to next jump
		if(candleJumped)
		{
			candleJumped = false;
		}
		
	}

	
	
	/// <summary>
	/// Stops horizontal motion, including trap pushes, after the last move hit a side, so the
	/// candle does not keep pressing into walls.
	/// </summary>
	void CheckWallCollision()
	{
		if(velocity.x != 0 || velocity.y != 0)
		{
			// hit a wall
			if((character.collisionFlags & CollisionFlags.Sides) != 0) 
			{
				velocity.x = 0;
				trapVelocity.x = 0;
			}
			
		}
		
		if(!bIsFalling && (character.collisionFlags & CollisionFlags.Above) != 0)
		{
			
			bIsFalling = true;
		}
	}
	
	/// <summary>
	/// Respawns the candle at the spawn object with full health, default flags and stopped motion,
	/// and starts the short invulnerability.
	/// </summary>
	void Reset()
	{
		poisoned = false;
		poisonedSmoke.particleSystem.enableEmission = false;
		candleFace.transform.localEulerAngles = new Vector3(0, 290, 0);
		candleFace.renderer.material.mainTexture = originalFaceTexture;
		// A smoothTime of 0 makes the camera jump to the spawn point; deathTimerCannotDamage sets
		// it back to 0.2 later.
		MainCamera.GetComponent<CameraAttributes>().smoothTime = 0;
		
		
		gravePlaced = false;
		
		playerIsOnPlatform = false;
		// Restart
		animationController.CrossFade("Candle Idle L", 0.5f);
		animationController["Candle Idle L"].speed = 1.0f;
		transform.position = spawn.transform.position;
		SpawnParticleSystem.Play();
		spawnSound.Play();
		MeltParticleSystem.Stop();
		
		// Remove player from platform
		transform.parent = null;
		
		velocity = Vector3.zero;
		maxSpeed = maxSpeedOriginal;
		bJumpReleased = true;
		bIsFalling = true;
		
		// Reset lose health on burn
		if(bIsBurning)flameParticleSystem.startSpeed /= particleSpeedMod;
		bIsBurning = false;
		deathPauseTimeCur = deathPauseTime;
		flameParticleSystem.Play();
		
		// Burn stats
		burnCooldownCurrent = -0.1f;
		
		forwardFallSpeed = 0;
		
		burnTime = burnTime; // in seconds
		burnCooldown = burnCooldown;
		
		healthCur = healthMax;
		bIsDead = false;
		
		MainCamera.camera.enabled = true;
		MainCamera.GetComponent<AudioListener>().enabled = true;
		
		// Gives 0.5 s of damage immunity and refills health when it ends.
		StartCoroutine(deathTimerCannotDamage(0.5f));
		Hidden = false;
		CanJump = true;
		CantMove = false;
		character.enabled = true;
	}
}
