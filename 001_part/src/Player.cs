/*
 * Drives a candle-shaped player every frame: Update pins the candle to the z = 0 plane, clamps
 * health, and either runs the death-and-respawn sequence or calls BurnUpdate and then MoveUpdate.
 * MoveUpdate turns input into horizontal velocity, calls Jump, Fire and CheckWallCollision, picks
 * animations, and moves the CharacterController by velocity plus trapVelocity. Health is the
 * shared resource. It drains with time, at a rate scaled by burnModifier while burning, and drops
 * on damage, on starting a burn and on each shot. Reaching zero sets bIsDead, and the next Update
 * starts the death pause that ends in Reset. Coroutines end timed states such as the damaged
 * flash, poison, invulnerability and temporary face textures.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	//Bullet Stuff
	public int shootFuel=25;
	public float bulletSpeed = 0.1f;
	/// <summary>
	/// Minimum seconds between shots, compared against Time.time minus nextFire.
	/// </summary>
	public float fireRate = 0.4f;
	/// <summary>
	/// Holds the Time.time of the last accepted shot, not a future time.
	/// </summary>
	private float nextFire;
	public GameObject bullet;
	public GameObject bulletExplode;
	public GameObject bulletFreeze;
	/// <summary>
	/// Prefab that Fire instantiates for every shot; Start points it at bullet.
	/// </summary>
	private GameObject currentBullet;
	
	//Movement Stuff
	public int lastInput;
	public GameObject graveStone;
	/// <summary>
	/// Makes sure only one gravestone is placed per death; Reset clears it.
	/// </summary>
	public bool gravePlaced;
	
	public GameObject spawnParticle;
	public GameObject deathParticle;
	CharacterController character;
	
	private bool animationPlayed;
	
	/// <summary>
	/// Added to maxSpeed when a burn starts and removed when the burn ends.
	/// </summary>
	public float speedBoast;
	/// <summary>
	/// Captured in Start. It is restored when a burn ends, on Reset, and whenever the player moves
	/// off ice while not burning.
	/// </summary>
	public float maxSpeedOriginal;
	
	public float maxSpeed = 20.0f;
	public float acceleration = 10.0f;
	public float dampeningOnGround = 0.1f; 
	public float dampeningInAir = 0.75f;
	public float dampeningOnIce; 
	
	/// <summary>
	/// Upward velocity set on every accepted jump, both the first jump and the air jump.
	/// </summary>
	public float jumpSpeed = 20.0f;			
	private bool candleJumped;

	//Health  and burn
	public float healthMax = 30.0f;
	/// <summary>
	/// Current health. It also sets the candle height in BurnUpdate and decides death at zero.
	/// </summary>
	public float healthCur;
	public float burnCooldown = 0.5f;
	/// <summary>
	/// Multiplier on the per-second drain while burning; otherwise the drain is one health per
	/// second.
	/// </summary>
	public float burnModifier;
	/// <summary>
	/// One-off health cost paid when a burn starts.
	/// </summary>
	public float burnHealthLose;
	/// <summary>
	/// Health cost of each accepted shot.
	/// </summary>
	public float shotHealthLose;
	public float burnFlameSize = 1.2f;
	/// <summary>
	/// Length of a burn in seconds; burnTimeCurrent counts it down.
	/// </summary>
	public float burnTime;
	private float burnTimeCurrent = 0.0f;
	/// <summary>
	/// Counts down after a burn ends. A new burn needs this to be below zero.
	/// </summary>
	private float burnCooldownCurrent = 0.0f;
	private float burnRangeMinOriginal;			// Keep the minimum flame size to return back to

	public GameObject spawn;
	private LightEffects lightEffects;
	private Animation animationController;
	/// <summary>
	/// Self-driven velocity in units per second, added to trapVelocity before each Move.
	/// </summary>
	public Vector3 velocity;
	public bool inBalloon=false;
	/// <summary>
	/// External push. Update eases it toward zero each frame, x twice as fast as y, and it is
	/// zeroed on side hits and on respawn.
	/// </summary>
	public Vector3 trapVelocity;
	private bool bJumpReleased = true;
	private bool bIsFalling = true;
	/// <summary>
	/// Jumps made since last touching ground; the limit of 2 allows one air jump.
	/// </summary>
	private int JumpedTimes=0;			
	private float startJumpPos;
	private bool slowDownPlayer;
	/// <summary>
	/// When grounded, chooses a vertical velocity of 0 instead of -2.5.
	/// </summary>
	public bool playerIsOnPlatform=false;
	public bool playerIsDamaged=false;
	public bool bIsBurning = false;
	private bool scaredFaceTurning = false;
	public float particleSpeedMod = 1.5f;
	public int PlayerLives=1;
	/// <summary>
	/// Full-health scale of innerMesh, which BurnUpdate shrinks vertically as health falls.
	/// </summary>
	private Vector3 innerMeshInitialScale;
	public float curScale;
	public GameObject innerMesh;
	public ParticleSystem flameParticleSystem;
	public ParticleSystem DamageParticleSystem;
	public ParticleSystem MeltParticleSystem;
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
	/// Seconds from death to respawn.
	/// </summary>
	private float deathPauseTime = 1.5f;
	/// <summary>
	/// Death countdown. Death effects may start only while it is at least 0.75, which is the first
	/// 0.75 s of a 1.5 s pause.
	/// </summary>
	public float deathPauseTimeCur;
	
	public bool bIsDead;
	
	private float forwardFallSpeed=0f;
	
	//Bools
	public bool CanJump = true;
	public bool CanDamage = true;
	public bool candleFire;
	public bool GameOver;
	public bool Hidden;
	public bool CantMove;
	public bool FOV_Max;
	public bool poisoned = false;
	/// <summary>
	/// Stops a new poison timer from starting every frame while poisoned is true.
	/// </summary>
	private bool poisonedTimerOn;
	private GameObject MainCamera;
	
	private float rotateLiquidAmount;
	
	Color healthDisColor;
	
	//Keyboard Control
	public bool playerOnIce;
	public bool keyboardInput = false;

	//This is for animation changing
	public bool candleScared;
	public bool candleHurting;
	
	//Face Stuff
	public GameObject candleFace;
	private Vector3 candleFaceOriginalScale;
	public Texture scaredFaceTexture;
	private Texture originalFaceTexture;
	public Texture madFaceTexture;
	public Texture hurtFaceTexture;
	
	//Poisoned Effects
	public Transform poisonedSmoke;
	private LineRenderer poisonedLightning;
	
	public Vector3 Velocity {
		get { return velocity; }
	}
	//Burn
	private GUITexture fireballIcon; 
	public Transform halo;
	
	/// <summary>
	/// Seconds of idling before the shake animation plays on its own. Movement resets it to 5 and
	/// shooting resets it to 15.
	/// </summary>
	public float timeLeftBeforeAutoScare = 5;
	
	public Transform fireball;

	/// <summary>
	/// Caches components and records the original face texture, max speed and scales before calling
	/// Reset, because Reset and later code restore these values.
	/// </summary>
	void Start(){
		currentBullet = bullet;
		
		originalFaceTexture = candleFace.renderer.material.mainTexture;
		maxSpeedOriginal=maxSpeed;
		character = GetComponent<CharacterController>();
		poisonedLightning=GetComponent<LineRenderer>();
		lightEffects = GetComponentInChildren<LightEffects>();
		animationController = GetComponentInChildren<Animation>();
		spawn=GameObject.Find("Player Spawn");
		
		innerMeshInitialScale = innerMesh.transform.localScale;
		candleFaceOriginalScale=candleFace.transform.localScale;
		MainCamera = GameObject.FindWithTag("MainCamera");
		keyboardInput = false;
		
		fireballIcon = GameObject.Find("Fireball Icon").guiTexture;
		
		// Puts the celebration clips on layer 1, above the default layer 0, so they take
		// precedence over base clips while they play.
		animationController["Candle Celebration L"].layer = 1;
		animationController["Candle Celebration R"].layer = 1;
		Reset();
	}
	/// <summary>
	/// Removes a percentage of healthMax; for example, with healthMax 30, percent 10 costs 3
	/// health. Nothing here happens while CanDamage is false, as during the respawn grace period.
	/// </summary>
	public void Damage(float percent, bool bIgnoreBurn){
		if(CanDamage){
			healthCur-=percent*healthMax/100;
			if (lastInput==0){
				animationController["Candle Damage L"].wrapMode=WrapMode.Once;
				animationController.CrossFade("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed=1.0f;
			}
			if (lastInput==1){
				animationController["Candle Damage R"].wrapMode=WrapMode.Once;
				animationController.CrossFade("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed=1.0f;
			}
			DamageParticleSystem.Play();
			CandleHit.pitch = Random.Range(0.9f,1.2f);
			CandleHit.Play();
			flameParticleSystem.Stop();
			
			playerIsDamaged=true;
			// need to stop flame while in damaged state
			StartCoroutine( Wait(0.25f) );
			// Health is clamped at zero here, and Update runs the death sequence on its next
			// frame.
			if(healthCur<=0){
				bIsDead = true;
				healthCur = 0.0f;
			}
		}
	}
	/// <summary>
	/// Same as Damage, except that it subtracts an absolute amount; for example, 3 costs 3 health
	/// whatever healthMax is.
	/// </summary>
	public void DamageAmount(float amount, bool bIgnoreBurn){
		if(CanDamage){
			healthCur-=amount;
			if (lastInput==0){
				animationController["Candle Damage L"].wrapMode=WrapMode.Once;
				animationController.CrossFade("Candle Damage L", 0.1f);
				animationController["Candle Damage L"].speed=1.0f;
			}
			if (lastInput==1){
				animationController["Candle Damage R"].wrapMode=WrapMode.Once;
				animationController.CrossFade("Candle Damage R", 0.1f);
				animationController["Candle Damage R"].speed=1.0f;
			}
			DamageParticleSystem.Play();
			CandleHit.pitch = Random.Range(0.9f,1.2f);
			CandleHit.Play();
			flameParticleSystem.Stop();
			
			playerIsDamaged=true;
			// need to stop flame while in damaged state
			StartCoroutine( Wait(0.25f) );
			if(healthCur<=0){
				bIsDead = true;
				healthCur = 0.0f;
			}
		}
	}

	IEnumerator CandleMove( float seconds ){
        yield return new WaitForSeconds( seconds );
        CantMove=false;
    }
	IEnumerator normalFace( float seconds ){
        yield return new WaitForSeconds( seconds );
        candleFace.renderer.material.mainTexture = originalFaceTexture;
	}
	IEnumerator jumpTimer( float seconds ){
        yield return new WaitForSeconds( seconds );
        candleJumped = false;
	}
	/// <summary>
	/// Turns the face to one side and then back, waiting a random 1 to 2 s each time when seconds
	/// is 1. The flag drops repeat starts, because MoveUpdate may start this every frame while the
	/// candle is scared.
	/// </summary>
	IEnumerator scaredFaceTurn( float seconds ){
        if(!scaredFaceTurning){
        	scaredFaceTurning = true;
        	yield return new WaitForSeconds( Random.Range(seconds, seconds+1.0f) );
 	       	candleFace.transform.localEulerAngles=new Vector3(0, -290, 0);
 	       	yield return new WaitForSeconds( Random.Range(seconds, seconds+1.0f) );
	        candleFace.transform.localEulerAngles=new Vector3(0, 290, 0);
	        scaredFaceTurning = false;
		}
	}
	IEnumerator Wait( float seconds ) {
        yield return new WaitForSeconds( seconds );
	    flameParticleSystem.Play();
        playerIsDamaged=false;
    }
	IEnumerator AnimSpeedPos( float seconds ) {
        yield return new WaitForSeconds( seconds );
	    animationController["Candle Walk R2"].speed=1.2f;
    }
	IEnumerator AnimSpeedNeg( float seconds ) {
        yield return new WaitForSeconds( seconds );
	    animationController["Candle Walk L2"].speed=1.2f;
    }
	public void FallForward(float speed){
		forwardFallSpeed=speed;
	}
	/// <summary>
	/// Started by Reset. It blocks damage for the given time, then refills health and restores the
	/// camera smoothTime that Reset had set to 0.
	/// </summary>
	IEnumerator deathTimerCannotDamage( float seconds ) {
		CanDamage=false;
        yield return new WaitForSeconds( seconds );
	    healthCur=healthMax;
	    CanDamage=true;
	    MainCamera.GetComponent<CameraAttributes>().smoothTime=0.2f;
    }
	
	IEnumerator poisonedTimer(float seconds){
		yield return new WaitForSeconds(seconds);
		poisoned=false;
		poisonedTimerOn=false;
	}
	
	void Update(){
		// One 3 second timer runs per poisoning; poison ends 3 s after its first frame.
		if(poisoned){
			// Poison smoke shows while poisoned and is hidden otherwise.
			poisonedSmoke.transform.active = true;
			if(!poisonedTimerOn){
				poisonedTimerOn=true;
				StartCoroutine(poisonedTimer(3));
			}
		}
		else if(!poisoned){
			poisonedSmoke.transform.active = false;
		}
		if(candleHurting){
			candleFace.renderer.material.mainTexture = hurtFaceTexture;
		}
		// Locks rotation to identity and forces z to 0, so the character stays in the 2D play
		// plane.
		transform.rotation=Quaternion.Euler(0f,0f,0f);
		// Frame-rate-based easing of the push. At 60 fps, x loses about 6.7% per frame and y about
		// 3.3%.
		trapVelocity.x=Mathf.Lerp(trapVelocity.x, 0, 4*Time.deltaTime);
		trapVelocity.y=Mathf.Lerp(trapVelocity.y, 0, 2*Time.deltaTime);
		Vector3 newPosition=transform.position;
		newPosition.z=0;
		transform.position=newPosition;
		
		if(healthCur>healthMax){
			healthCur=healthMax;
		}
		
		// DEATH
		if(bIsDead || transform.position.y < -75){
			CanDamage=false;
			deathPauseTimeCur -= Time.deltaTime;
			DamageParticleSystem.Play();
			flameParticleSystem.Stop();
			if(!gravePlaced){
				// The grave gets a small random z offset.
				GameObject grave = Instantiate(graveStone, new Vector3(transform.position.x, transform.position.y, transform.position.z+Random.Range(0.1f, 0.26f)), transform.rotation) as GameObject;
				gravePlaced=true;
			}
			
			// This block is skipped while the death clip plays, so the sound, particles and clip
			// start together near the start of the pause.
			if(!animationController.IsPlaying("Candle Death L") && deathPauseTimeCur>=0.75f){ 
				if(!CandleDead.isPlaying){
					CandleDead.Play();
				}
				GameObject deathParticleGO = Instantiate(deathParticle, new Vector3(transform.position.x, transform.position.y-1.0f, transform.position.z), transform.rotation) as GameObject;
	            animationController["Candle Death L"].wrapMode=WrapMode.Once;                
				animationController.CrossFade("Candle Death L", 0.1f);
	        	animationController["Candle Death L"].speed=1.25f;
	        }
	        
	        // When the pause runs out, the player respawns through Reset with the push cleared.
	        if(deathPauseTimeCur<=0){
	        	PlayerLives++;
	        	trapVelocity=Vector3.zero;
	        	Reset ();
	        }
			// Burn and movement updates are skipped for every frame the player is dead.
			return;
		}
		
		// BurnUpdate returns false only when health has run out.
		if(!BurnUpdate()){
			bIsDead = true;
		}

		MoveUpdate();
	}
	/// <summary>
	/// Applies the health drain, which is paused during GameOver, then handles the burn: starting
	/// it on a button press, counting it down and ending it. Finally it shrinks the candle mesh to
	/// match health. Returns false when health reaches zero, skipping the rest.
	/// </summary>
	private bool BurnUpdate(){
		
		if(!GameOver){
			healthCur-=(bIsBurning)?Time.deltaTime*burnModifier:Time.deltaTime;
		}
		if(healthCur<=0.0f){
			healthCur=0.0f;
			return false;
		}
		// Burn Logic
		if( burnCooldownCurrent > 0.0f ){
			// The countdown stops once it is no longer positive, so it ends at or below zero.
			burnCooldownCurrent -= Time.deltaTime;
		}
		// GetButtonDown is true only on the press frame, so holding the button starts one burn.
		if(Input.GetButtonDown("Burn") && !bIsBurning && burnCooldownCurrent < 0.0f){
			if(!CandleBurn.isPlaying && !inBalloon){
				CandleBurn.Play();
			}
			burnCooldownCurrent = 0.0f;
			burnTimeCurrent = burnTime;
			bIsBurning = true;
			BurnParticleSystem.Play();
			
			halo.animation.Play();
			
			// Multiplies the flame speed here and divides it back when the burn ends or in Reset.
			// For example, with mod 1.5, a speed of 2 becomes 3 and then 2 again.
			flameParticleSystem.startSpeed *= particleSpeedMod;
			maxSpeed+=speedBoast;
			healthCur-=burnHealthLose;
			
		}
			
		if( bIsBurning == true ){
		
	    	if( burnTimeCurrent > 0.0f ){
	       		candleFace.renderer.material.mainTexture = madFaceTexture;
	       		burnTimeCurrent -= Time.deltaTime;
	    	}
	    	else if( burnTimeCurrent <= 0.0f ){
	       		candleFace.renderer.material.mainTexture = originalFaceTexture;
	        	burnTimeCurrent = 0.0f;
	        	burnCooldownCurrent = burnCooldown;
	        	bIsBurning = false;
	        	flameParticleSystem.startSpeed /= particleSpeedMod;
	        	maxSpeed=maxSpeedOriginal;
	    	}			
			
	    }

		// Height factor goes from 1.0 at full health to 0.5 at zero. For example, healthMax 30 and
		// healthCur 15 give t = 0.5, so the factor is 0.75.
		curScale = Mathf.Lerp(1.0f, 0.5f, (healthMax - healthCur)/healthMax);
		innerMesh.transform.localScale=new Vector3(innerMeshInitialScale.x, innerMeshInitialScale.y*curScale, innerMeshInitialScale.z);
		
		return true;
	}
	/// <summary>
	/// Keyboard input runs first and controller input second, so a deflected stick overrides the
	/// keyboard result. Poison reverses the direction of acceleration.
	/// </summary>
	private void MoveUpdate(){
		Vector3 movement = Vector3.zero;
		float newAcceleration = 0;
		
		//////////////////////////////////////////////////////////////
		//			KEYBOARD MOVEMENT                               //
		//////////////////////////////////////////////////////////////
		if((Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1.0f) && (character.collisionFlags & CollisionFlags.Sides) == 0 && !GameOver){
			if (!CantMove){
				if (!poisoned)
				{
					newAcceleration = -acceleration;
				}
				else if(poisoned)
				{
					newAcceleration = acceleration;
				}
			}
			lastInput = 0;

			
			// keyboardInput records whether the last move came from the keys rather than the
			// d-pad.
			if(Input.GetAxis("Dpad Hor") == -1.0f){
				keyboardInput = false;
			}else{
				keyboardInput = true;
			}
			// The face points left at -290 and right at 290 degrees.
			candleFace.transform.localEulerAngles=new Vector3(0, -290, 0);
			candleScared = false;
			timeLeftBeforeAutoScare = 5f;
		}else if((Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1.0f) && (character.collisionFlags & CollisionFlags.Sides) == 0 && !GameOver){
			if (!CantMove){
				if (!poisoned)
				{
					newAcceleration = acceleration;
				}
				else if(poisoned)
				{
					newAcceleration = -acceleration;
				}
			}
			lastInput = 1;

			if(Input.GetAxis("Dpad Hor") == 1.0f){
				keyboardInput = false;
			}else{
				keyboardInput = true;
			}
			candleFace.transform.localEulerAngles=new Vector3(0, 290, 0);
			candleScared = false;
			timeLeftBeforeAutoScare = 5f;
		}
		
		
		
		//////////////////////////////////////////////////////////////
		//			CONTROLLER MOVEMENT                             //
		//////////////////////////////////////////////////////////////
		if(Input.GetAxis("Horizontal") < -0.8f && !GameOver && !CantMove){
			if(Input.GetAxis("Horizontal") > -0.8f){
				acceleration = 0f;
			}
			if(!CantMove){
				if(!poisoned){
		       		newAcceleration = -acceleration;
				}
				else if(poisoned){
		       		newAcceleration = acceleration;
				}
			}
			lastInput = 0;
			keyboardInput = false;
			candleFace.transform.localEulerAngles=new Vector3(0, -290, 0);
			candleScared = false;
			timeLeftBeforeAutoScare = 5f;
		}else if(Input.GetAxis("Horizontal") > 0.8f && !GameOver && !CantMove){
            if(Input.GetAxis("Horizontal") < 0.8f){
				acceleration = 0f;
			}
            if(!CantMove){
				if(!poisoned){
            		newAcceleration = acceleration;
				}
				else if(poisoned){
					newAcceleration = -acceleration;
				}
			}
            lastInput = 1;
			keyboardInput = false;
			candleFace.transform.localEulerAngles=new Vector3(0, 290, 0);
			candleScared = false;
			timeLeftBeforeAutoScare = 5f;
        }
		
		///////////////
		//    Run   //
		//////////////
		if(newAcceleration == 0){
			if( character.isGrounded == true && !playerOnIce){
				velocity.x=Mathf.Lerp(velocity.x, 0, 16*Time.deltaTime);
			}
			else if(!playerOnIce){
				velocity.x=Mathf.Lerp(velocity.x, 0, 8*Time.deltaTime);
			}
		}else{
			
			// Acceleration is added once per frame while input is held, then clamped to ±maxSpeed.
			velocity.x += newAcceleration;
			// On ice the top speed drops to 3 and velocity decays only slightly.
			if(playerOnIce){
				velocity.x=Mathf.Lerp(velocity.x, 0, 0.1f*Time.deltaTime);
				trapVelocity.x=Mathf.Lerp(trapVelocity.x, 0, 0.1f*Time.deltaTime);
				maxSpeed = 3f;
			}else if(!playerOnIce && !bIsBurning){
				maxSpeed = maxSpeedOriginal;
			}
			if( velocity.x > maxSpeed ){
				velocity.x = maxSpeed;
			}else if( velocity.x < -maxSpeed ){
				velocity.x = -maxSpeed;
			}
		}

		// Jump sets the vertical velocity and CheckWallCollision clears horizontal speed against
		// walls, both before the Move at the end.
		Jump();
		Fire();
		CheckWallCollision();


		//Animation
		if(character.isGrounded && !Input.GetButtonDown ("Jump")){
			// Walk and idle wait while either jump animation is still playing.
			if (!animationController.IsPlaying("Candle Jump R") && !animationController.IsPlaying("Candle Jump L")){
				// On ice, drifting alone does not play the walk; a right input is needed.
				if((velocity.x > 0.2f) && ((playerOnIce == false || Input.GetButton("Move Right") || Input.GetAxis("Horizontal") > 0.8f))){
					
					if (!animationController.IsPlaying("Candle Walk R2") && !animationController.IsPlaying("Candle Push R")){
						animationController.CrossFade("Candle Walk R2", 0.1f);
						animationController["Candle Walk R2"].speed=1.4f;
					}else if(bIsBurning && !animationController.IsPlaying("Candle Jump R")){
						animationController.Play("Candle Sprint R");
					}
				}
				else if((velocity.x < -0.2f) && ((playerOnIce == false || Input.GetButton("Move Left") || Input.GetAxis("Horizontal") < -0.8f))){
					
					if (!animationController.IsPlaying("Candle Walk L2") && !animationController.IsPlaying("Candle Push L")){				
						animationController.CrossFade("Candle Walk L2", 0.1f);
						animationController["Candle Walk L2"].speed=1.4f;
					}else if(bIsBurning && !animationController.IsPlaying("Candle Jump L")){
						animationController.Play("Candle Sprint L");
					}
				}
				else{
					if(!animationController.IsPlaying("Candle Push L") && !animationController.IsPlaying("Candle Push R")){
						
						if (!animationController.IsPlaying("Candle Idle L") && !bIsBurning && lastInput==1 && !candleScared){
							animationController.CrossFade("Candle Idle L", 0.2f);
							animationController["Candle Idle L"].speed=1.0f;
						}
						if (!animationController.IsPlaying("Candle Idle R") && !bIsBurning && lastInput==0 && !candleScared){				
							animationController.CrossFade("Candle Idle R", 0.2f);
							animationController["Candle Idle R"].speed=1.0f;
						}
						// Shakes when the candle is scared and the scare clip is not playing, or
						// when the idle timer has run out.
						if((candleScared && (!animationController.IsPlaying("Candle Scare R"))) || timeLeftBeforeAutoScare < 0.0f ){
							animationController.CrossFade("Candle Shake", 0.2f);
							candleFace.renderer.material.mainTexture = scaredFaceTexture;
							StartCoroutine( scaredFaceTurn( 1.0f ) );
						}else if(candleFace.renderer.material.mainTexture != madFaceTexture && !candleHurting){
							candleFace.renderer.material.mainTexture = originalFaceTexture;
						}
						
						// The idle timer counts down only while an idle clip plays and the candle
						// is calm and unhurt.
						if(!candleScared && !candleHurting && !GameOver){
							if((animationController.IsPlaying ("Candle Idle L") ||animationController.IsPlaying ("Candle Idle R"))  ){
								timeLeftBeforeAutoScare -= Time.deltaTime;
							}
						}
					}
				}
			}
			
		}
		
		
		

		// Both velocities are in units per second and are scaled by deltaTime in Move.
		movement+=velocity+trapVelocity;
		
		
		if(character.enabled){
			character.Move(movement*Time.deltaTime);
		}

	}
	
	/// <summary>
	/// Caps fuel at 50, keeps the fireball effect in step with fuel, and fires at most one bullet
	/// per fireRate seconds when the button or trigger (at least 0.4) is pressed.
	/// </summary>
	private void Fire () {
		if(shootFuel >= 50){
			shootFuel = 50;
		}
		
		if(shootFuel > 0 && !fireball.particleSystem.isPlaying){
			fireball.particleSystem.Play();
		}else if(shootFuel <= 0 && fireball.particleSystem.isPlaying){
			fireball.particleSystem.Stop();
		}
		
		if(shootFuel > 0){
			// candleFire must be set for shooting to work at all.
			if((Input.GetButton("Shoot") || Input.GetAxis("Shoot") >= 0.4) && candleFire && !GameOver && Time.time - nextFire > fireRate) {
				candleScared = false;
				candleFace.renderer.material.mainTexture = madFaceTexture;
				timeLeftBeforeAutoScare = 15f;
				nextFire = Time.time;
				shootFuel --;
				fireball.particleSystem.Stop();
				
				
				// && binds tighter than ||. A right shot fires on a stick deflection past 0.8, or
				// when facing right with the vertical axis near center and no up or down button
				// held.
				if(Input.GetAxis("Horizontal") > 0.8f || lastInput == 1 && Input.GetAxis("Vertical") > -0.4f && Input.GetAxis("Vertical") < 0.4f && !Input.GetButton("Move Up") && !Input.GetButton("Move Down")){
					GameObject bulletGO = Instantiate(currentBullet, new Vector3(transform.position.x, transform.position.y+1.0f, transform.position.z), transform.rotation) as GameObject;
					animationController.CrossFade("Candle Shoot R", 0.05f);
					animationController["Candle Shoot R"].speed=1.4f;
					CandleShoot.Play();
					// Stops the bullet from colliding with its shooter at spawn.
					Physics.IgnoreCollision(bulletGO.GetComponent<Collider>(), GetComponent<Collider>()); 
					bulletGO.GetComponent<Rigidbody>().AddForce(transform.right * bulletSpeed);
				}
				else if(Input.GetAxis("Horizontal") < -0.8f || lastInput == 0 && Input.GetAxis("Vertical") > -0.4f && Input.GetAxis("Vertical") < 0.4f && !Input.GetButton("Move Up") && !Input.GetButton("Move Down")){
					GameObject bulletGO = Instantiate(currentBullet, new Vector3(transform.position.x, transform.position.y+1.0f, transform.position.z), transform.rotation) as GameObject;
					animationController.CrossFade("Candle Shoot L", 0.05f);
					animationController["Candle Shoot L"].speed=1.4f;
					CandleShoot.Play();
					Physics.IgnoreCollision(bulletGO.GetComponent<Collider>(), GetComponent<Collider>()); 
					bulletGO.GetComponent<Rigidbody>().AddForce(-transform.right * bulletSpeed);
				}
				else if(Input.GetButton("Move Up") || Input.GetAxis("Vertical") < -0.4f){
					GameObject bulletGO = Instantiate(currentBullet, new Vector3(transform.position.x, transform.position.y+1.0f, transform.position.z), transform.rotation) as GameObject;
					animationController.CrossFade("Candle Push L", 0.05f);
					animationController["Candle Push L"].speed=2.0f;
					CandleShoot.Play();
					Physics.IgnoreCollision(bulletGO.GetComponent<Collider>(), GetComponent<Collider>()); 
					bulletGO.GetComponent<Rigidbody>().AddForce(transform.up * bulletSpeed);
				}
				else if(Input.GetButton("Move Down") || Input.GetAxis("Vertical") > 0.4f){
					// A downward shot spawns 0.5 below the player instead of 1 above.
					GameObject bulletGO = Instantiate(currentBullet, new Vector3(transform.position.x, transform.position.y-0.5f, transform.position.z), transform.rotation) as GameObject;
					animationController.CrossFade("Candle Push R", 0.05f);
					animationController["Candle Push R"].speed=2.0f;
					CandleShoot.Play();
					Physics.IgnoreCollision(bulletGO.GetComponent<Collider>(), GetComponent<Collider>()); 
					bulletGO.GetComponent<Rigidbody>().AddForce(-transform.up * bulletSpeed);
				}
				// Brings the original face back 1 s after the mad face.
				StartCoroutine(normalFace(1.0f));
				// Every accepted shot costs health as well as fuel.
				healthCur-=shotHealthLose;
			}	
		}
	}

	/// <summary>
	/// Applies gravity of 30 units/s² in the air with a top falling speed of 12. The fall clip
	/// plays only at that top speed.
	/// </summary>
	public void Jump(){

		// Falling first before you jump
		if(!character.isGrounded){
			velocity.y -= 30.0f * Time.deltaTime;
			
			if(velocity.y <= -12.0f){
				velocity.y = -12.0f;
				
				if (!animationController.IsPlaying("Candle Fall L") && lastInput==0){
					animationController.CrossFade("Candle Fall L", 0.4f);
					animationController["Candle Fall L"].speed=1.0f;
				}
				if (!animationController.IsPlaying("Candle Fall R") && lastInput==1){
					animationController.CrossFade("Candle Fall R", 0.4f);
					animationController["Candle Fall R"].speed=1.0f;
				}
			}
		}else{ 
			if(playerIsOnPlatform){
				velocity.y=0;
			}else{
				// A small downward speed on the ground keeps the controller pressed to the floor,
				// so isGrounded stays true on the next Move.
				velocity.y=-2.5f;
			}
		}
		
		// Hitting a ceiling ends the rise and adds extra downward pull, so the candle does not stick to it.
		if((character.collisionFlags & CollisionFlags.Above) != 0){
			if(velocity.y>0){
				velocity.y=0;
			}
			velocity.y -= 20.0f * Time.deltaTime;
		}
		
		// Landing gives back both jumps.
		if(character.isGrounded && JumpedTimes>0){
			JumpedTimes=0;
		}
	
		// Allows two jumps per airborne stretch. For example, the first press takes JumpedTimes
		// from 0 to 1, an air press takes it from 1 to 2, and a third press waits for landing.
		if(CanJump && !candleJumped && Input.GetButtonDown ("Jump") && JumpedTimes<2){
			candleJumped = true;
			velocity.y = jumpSpeed;
			
			if(lastInput == 0 && JumpedTimes==0){
				animationController.Play ("Candle Jump L", PlayMode.StopAll);
				CandleJump.pitch =1.0f;
			}else if(lastInput == 0 && JumpedTimes==1){
				animationController["Candle Jump R2"].speed=1.75f;
				animationController.Play("Candle Jump R2", PlayMode.StopAll);
				CandleJump.pitch =1.2f;
			}
			if(lastInput == 1 && JumpedTimes==0 ){
				animationController.Play ("Candle Jump R", PlayMode.StopAll);
				CandleJump.pitch =1.0f;
			}else if(lastInput == 1 && JumpedTimes==1){
				CandleJump.pitch =1.2f;
				animationController["Candle Jump L2"].speed=1.75f;
				animationController.Play("Candle Jump L2", PlayMode.StopAll);
			}
			CandleJump.Play();
			JumpedTimes++;
		}
		if(candleJumped){
			candleJumped = false;
		}
	}
	
	// Check collision with walls to Stop
	private void CheckWallCollision(){
		// Touching a wall at the sides zeroes both the horizontal velocity and the horizontal
		// push.
		if(velocity.x != 0 || velocity.y != 0){
			// Check boundaries of level
			if((character.collisionFlags & CollisionFlags.Sides) != 0){
				velocity.x = 0;
				trapVelocity.x=0;
			}
		}
		
		if(!bIsFalling && (character.collisionFlags & CollisionFlags.Above) != 0){
			bIsFalling = true;
		}
	}
	
	// Used when you die and need to move back to original spawn location
	void Reset(){
		poisoned =false;
		poisonedSmoke.transform.active = false;
		candleFace.transform.localEulerAngles=new Vector3(0, 290, 0);
		candleFace.renderer.material.mainTexture=originalFaceTexture;
		
		// Smoothing stays at zero until deathTimerCannotDamage sets it back to 0.2.
		MainCamera.GetComponent<CameraAttributes>().smoothTime=0;
		gravePlaced=false;
		playerIsOnPlatform=false;
		
		animationController.CrossFade("Candle Idle L", 0.5f);
		animationController["Candle Idle L"].speed=1.0f;
		transform.position = spawn.transform.position;
		GameObject spawnParticleGO = Instantiate(spawnParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation) as GameObject;

		spawnSound.Play();
		MeltParticleSystem.Stop();
		// Detaching first means the spawn position is applied in world space.
		transform.parent=null;
		velocity = Vector3.zero;
		maxSpeed=maxSpeedOriginal;
		bJumpReleased = true;
		bIsFalling = true;
		// Undoes the burn's flame speed only if a burn was active, so startSpeed cannot drift.
		if(bIsBurning){
			flameParticleSystem.startSpeed /= particleSpeedMod;
		}
		bIsBurning = false;
		deathPauseTimeCur=deathPauseTime;
		flameParticleSystem.Play();
		// Slightly negative, so a burn can start right after respawn.
		burnCooldownCurrent = -0.1f;
		forwardFallSpeed=0f;
		burnTime=burnTime;
		burnCooldown=burnCooldown;
		healthCur = healthMax;
		bIsDead=false;
		MainCamera.camera.enabled=true;
		MainCamera.GetComponent<AudioListener>().enabled = true;
		// Starts a 0.5 s invulnerability, after which health is refilled again.
		StartCoroutine(deathTimerCannotDamage(0.5f));
		Hidden=false;
		CanJump=true;
		CantMove=false;
		character.enabled=true;
	}
}
