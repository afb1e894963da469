using UnityEngine;
using System.Collections;

/// <summary>
/// Asleep until the player enters the trigger, then alternates stageTime seconds of shooting with
/// restingTime seconds of rest, and resets if the player dies or gets more than 15 units away.
/// </summary>
[System.Serializable]
public class AI_Water_Boss1 : MonoBehaviour
{
	public int bossHealth = 10; //Boss health.
	public float stageTime = 5; //Time between when attack moves start. Longer durations mean longer attack stages before the boss rests.
	public float restingTime = 3; //The restTime means the time the boss is vulnrable
	public float fireRate = .25f; //Rate of water to come out from the boss's mouth. This is usally the default number.
	public float bulletSpeed = 8; //How fast the fireball moves. 
	public int ObjectDistance = 10; //How far away a bridge can be from the boss and still break when the fight starts.
	public GameObject bullet; //Pointer reference for a fireball
	public GameObject waterSpout; //Pointer reference for a different type of attack. Not fully developed, but is the water spout that comes up out of the ground while the player is on the platform.
	public Texture awakeFaceTexture; //When the boss is awake. Eyes are open.
	private	Texture asleepFaceTexture; //When the boss is asleep. Eyes are closed.	
	public GameObject head; //A pointer reference to the head of the boss. Used to mute particles until the fight starts.
	public GameObject neck; //A pointer reference to the boss's neck. Used to mute particles until the fight starts.
	public GameObject face; //A pointer reference to the boss's face. Used to mute particles until the fight starts.
	public GameObject heart; //A pointer reference to the boss's heart that is in his stomach. It gets hidden when the player beats the boss.
	public GameObject splash; //A pointer reference to the a circular wave that occurs at the base of boss. Riples outward oustide the perimiter.
	public GameObject bossDeathExplosion; //A pointer reference to the particle effect that happens when the boss dies,
	public AudioSource bossShoot; //The boss's audible roar that goes off whenever a shot is placed on the face.
	public AudioSource roarSound; //Another kind of roar that occurs during certain parts of the battle.
	public AudioSource fightMusic; //The background music for the boss fight.
	public float bobSpeed = 1; //A length variable that determines how fast the boss bobs up and down.
	public float amplitude = 1; //A float variable that determines the level of distance that the boss bobs up and down.
	public GUISkin customSkin; //A Graphical User Interface (GUI) skin used to display the boss's health.
	public GameObject guitext; //Pointer refence to the text that appears when the boss fight begins.
	public Color Whitecolor; //A color setting attribute. Makes the guitext white.
	public GameObject bossHealthFrame; //Pointer reference to the frame around the boss's health bar.
	bool frameDrawn; //Determines if the frame of the boss has been rendered.
	GameObject bossHealthFrameClone; //The instantiated copy of the boss health frame.
	float stageTimeTemp; //The component of the boss where the stage time is sotored.
	int bossHealthOriginal; //A copy of the boss's original health.
	bool bossHit; //Is it true or false that the boss has been hit.
	Vector3 startingPosition; //Floating vector 3. Keeps track of the starting position of the boss. Vector 3 is a vector having three components, being x,y, and z.
	Vector2 velocity; //A 2-dimensional vecotr (x and y, no z) that tells the range of values that the boss can travel at in 2 dimensions.
	GameObject player; //The player game object.
	bool hasShot;//Determines if the boss has shot a fireball or not. Will also determine how long until he shoots again.
	RaycastHit hit;//Determines if a raycast has hit a certain object.
	float timeSinceLastCollision; //Time since the boss was last collided with.
	public bool bossResting; //Has the boss gone into resting stage.
	bool bossIsDead; //Is the boss dead? If the player has won the fight.
	bool fightStart; //Whether or not the boss fight has started.
	float originalWidth = 640f; //the width of the screen. Each GUI will be ajusted to be the same in accross different devices. Helps with conistency
	float originalHeight = 400f; //The height of the screen. Each GUI will be ajusted to be the same in accross different devices. Helps with conistency.
	Vector3 scale; //The scale used to fit the GUI to the screen size.
	bool rightHandAttack; //If the boss has attacked from the right hand.
	float y0, x0; //Inital position of the boss in the x and y-axis.
	Animation animationController; //A value to keep track of the boss's animations.
	Vector3 startMarker; //"Starting Position" of where the boss will be. Basically where the boss will be.
	bool waterSpoutIsSpawned; //Determines if the water spout has been spawned.
	GameObject titleDisplay; //Pointer to where the boss's description is displayed on the gui.
	Player playerScript; //Refenrecne the player's script for GUI purposes.
	GameObject MainCamera; //Reference to where the main camera is, also for GUI purposes.
	Transform waterSplash; //Referece to where the water splash is when the boss attacks.
	GameObject[] bridgeWithPhysics; //Array of all bridges with physics on them.
	int headParticleRate; //Rate that the boss's head splashes.
	int neckParticleRate; //Rate that the boss's neck splashes.
	int splashParticleRate; //Rate that the water around the boss splashes when he's resting.
	float playerRange; //How close the player is to the boss to wake him up from the fight mode.

	void Start () //Called on the start of the game.
	{
		MainCamera = GameObject.FindWithTag("MainCamera"); //Finds the main camera object.
		player = GameObject.Find("Player"); //Finds the player object.
		playerScript = (Player)player.GetComponent("Player"); //Gets the player script so we can find things like health and states.
		startMarker = transform.position; //Gets the starting position of the boss.
		animationController = (Animation)GetComponentInChildren(typeof(Animation)); //Gets the values of the animation controller for the boss.
		waterSplash = transform.FindChild ("Water Splash"); //Gets the water splash child.
		// Detached so the splash does not bob with the boss; it also stays active when the boss is
		// deactivated, so bossDeath shuts its emission off separately.
		waterSplash.parent = null;
		y0 = transform.position.y; //Gets the starting y value of where the boss is.
		x0 = transform.position.x; //Gets the staring x value of where the boss is.
		startingPosition = transform.position; //Matches x0 and y0 to the overall starting position of the boss.
		stageTimeTemp = stageTime; //Stores a copy of the boss's stage time.
		bossHealthOriginal = bossHealth; //Gets a copy of the boss's original health.
		// Starts true so neither the death check nor the fight logic in Update runs before the
		// intro; OnTriggerEnter clears it when the intro ends.
		bossIsDead = true; //Will make the boss invunrable.
		// Read before the face is hidden; whatever texture the face material has in the scene
		// becomes the asleep look.
		asleepFaceTexture = face.renderer.material.mainTexture; //Stores the boss's sleeping face texture.
		animation["Water Boss Power Down"].speed = .5f; //Plays the "Water Boss Power Down" animation at a given speed.
		animation.Play ("Water Boss Power Down");
		bossHealthFrameClone = (GameObject)Instantiate(bossHealthFrame, new Vector3(.5f, .1005f,0), Quaternion.identity); //Instantiates the physical health bar taht goes around the boss's health.
		bossHealthFrameClone.transform.localScale = new Vector3(.25f, .068f, 1); //Scales the health frame to fit over the boss's health.
		titleDisplay = (GameObject)Instantiate (guitext); //Instantiates where the description will appear over the boss's health.
		titleDisplay.transform.position = new Vector3(.5f, .13f, 1); //Sets the title for the boss, if he was to have one.
		titleDisplay.guiText.color = Whitecolor; //Makes the description for the boss white.
		titleDisplay.guiText.text = "Water Monster"; //Gives the boss the title "Water Monster".
		bridgeWithPhysics = GameObject.FindGameObjectsWithTag("ObjectPhysics"); //Finds all bridges that have physics on the platforms.
		// Rates are saved before being zeroed so OnTriggerEnter can restore them; the cast
		// truncates, so 12.7 comes back as 12.
		headParticleRate = (int)head.particleSystem.emissionRate; //Gets the head particle rate.
		neckParticleRate = (int)neck.particleSystem.emissionRate; //Gets the neck particle rate.
		splashParticleRate = (int)splash.particleSystem.emissionRate; //Gets the splash particle rate.
		splash.particleSystem.emissionRate = 0; //Turns off the splash particle upon the start of the game.
		head.particleSystem.emissionRate = 0; //Turns off the head particle system.
		neck.particleSystem.emissionRate = 0; //Turns off the neck particle system.
		face.active = false; //Will deactivate the face, until out of the water.
		bossHealthFrameClone.transform.active = false; //Hides the health of the boss.
		titleDisplay.transform.active = false; //Hides where the boss's description is.
	}

	void OnGUI() //Called for rendering and handling GUI events.
	{
		GUI.skin = customSkin; //Makes the GUI adopt a certain framework than just defualt.
		// Laid out for 640x400 and scaled; on 1280x800 the scale is 2, so the bar at (255, 352)
		// draws at (510, 704).
		scale.x = Screen.width/originalWidth; //Finds the width of the screen.
		scale.y = Screen.height/originalHeight; //Finds the height of the screen.
		scale.z = 1; //Keeps the depth scale unchanged.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale); //How the GUI will be drawn. Allows for relative position.
		//If the boss has started his "fight mode", then make the title appear over his head with a description.
		if(!bossIsDead && fightStart)
		{
			// Thumb size is bossHealth over a range of 0 to bossHealthOriginal: at 10 of 10 it
			// fills the bar, at 5 it covers half.
			GUI.HorizontalScrollbar(new Rect(255f, 352f, 130f, 260f), 0, bossHealth,0, bossHealthOriginal); //Render the health over his head in the shape of a bar that goes down.
			bossHealthFrameClone.transform.active = true; //Shows the health of the boss.
			titleDisplay.transform.active = true; //Shows where the boss's title is.
		}
	}

	IEnumerator resetFight() //Keeps track of "Fight States", when the boss is active, resting, etc.
	{
		fightMusic.Stop(); //Stops the fightMusic.
		face.renderer.material.mainTexture = asleepFaceTexture; //Eyes when the boss is asleep.
		//Stops the water from each of the particle emmissions.
		splash.particleSystem.emissionRate = 0; //Stops the water from the splash terminal.
		head.particleSystem.emissionRate = 0; //Stops the water from the head terminal.
		neck.particleSystem.emissionRate = 0; //Stops the water from the neck.
		face.active = false; //Hides the face.
		bossIsDead = true; //Keeps the fight logic off until the next intro ends, as at the start.
		bossResting = false; //Gets the boss out of resting, "vulnrable" state.
		bossHealth = bossHealthOriginal; //Restores the boss's health (Initially).
		fightStart = false; //Makes it so the player is not in a boss fight state anymore.
		// Restores the full stage length so the next fight opens with a complete attack stage.
		stageTime = stageTimeTemp; 
		bossHealth = bossHealthOriginal; //Returns the boss to his original health.
		animation.CrossFade("Water Boss Power Down", .3f); //Brings up the second animation into play.
		animation["Water Boss Power Down"].speed = .5f; //Plays at half speed.
		animation.Play("Water Boss Power Down"); //Plays the animation using the boss's bones.
		MainCamera.transform.animation.Play();
		// After this wait the bar and title are hidden; OnGUI shows them again only while a fight
		// is on and the boss is not dead.
		yield return new WaitForSeconds(1.5f);
		waterSpoutIsSpawned = false; //Marks the water spout as not spawned.	
		bossHealthFrameClone.transform.active = false; //Hides the boss's health.
		titleDisplay.transform.active = false; //Hides where the boss's health is when not in a fight.
	}

	void Update () //Update is called once per frame.
	{
		// x and y use the same sine, so the boss moves diagonally within plus or minus amplitude
		// of (x0, y0); any other movement on these axes is overwritten every frame.
		float newY = y0 + amplitude * Mathf.Sin(bobSpeed*Time.time); //The new Y value of the boss's position when he bobs up and down.
		transform.position = new Vector3(transform.position.x, newY, transform.position.z); //Change's the boss's position in the y-axis.
		float newX = x0 + amplitude * Mathf.Sin(bobSpeed*Time.time); //The new X value of the boss's position when he bobs up and down.
		transform.position = new Vector3(newX, transform.position.y, transform.position.z); //Changes the boss's position in the x-axis.
		playerRange = Vector3.Distance(transform.position, player.transform.position);
		//Gets the boss out of his "boss fight" mode if the player is dead or has moved away.
		if(playerScript.bIsDead || playerRange>15) if(fightStart) StartCoroutine(resetFight());
		// bossDeath sets bossIsDead first, so it is started only once.
		if(bossHealth<=0 && !bossIsDead) StartCoroutine(bossDeath()); //Coroutine to end the boss sequence.
		// stageTime stays at or below 0 from the start of a rest until bossRestingStage restores
		// it, which stops both shooting and a second rest from starting in that window.
		if(fightStart && !bossIsDead && !bossResting && stageTime>0)
		{
			stageTime -= Time.deltaTime;
			// When time runs out a rest starts; otherwise a shot is requested every frame, limited
			// by the hasShot latch and by the timeScale check, so the half speed intro never
			// fires.
			if(stageTime<=0) StartCoroutine(bossRestingStage());
			else if(bossHealth>0 && Time.timeScale==1) StartCoroutine(ShootWater()); //If the boss has shot any time and is not dead, then shoot.
		}
		// Recomputed every frame, so the inspector fireRate only holds while health is above 16.
		// With the default 10 health, 10 and 11 give .75 and below 8 gives .5.
		if(bossHealth<8) fireRate = .5f; //Changes the boss's fire rates as he progresses in his fight, also making it difficult for the player to dodge his stuff.
		else if(bossHealth<12) fireRate = .75f;
		else if(bossHealth<=16) fireRate = 1;
	}

	IEnumerator OnTriggerEnter(Collider hit) //Function for keeping track of collisions.
	{
		// Compared by name, so only an object named exactly Player starts the fight; fightStart is
		// set at once so entering again during the waits below does nothing.
		if(hit.gameObject.name=="Player" && !fightStart) //If the player has entered the boss's hitbox and the boss fight has not started.
		{
			fightStart = true; //Means the player has entered the hitabox of the boss.
			fightMusic.Play(); //Plays the musics.
			playerScript.GameOver = true; //Takes control away from the player.
			playerScript.CanDamage = false; //Player can't take damage when getting scared by the boss whenenever nearby   .
			playerScript.CanJump = false; //Player can't jump whenever getting scared.
			playerScript.CandleHit.Play(); //Plays the noise that has the candle's flame get knocked around when getting scared.
			playerScript.DamageParticleSystem.Play(); //Plays cute particles that are knocked when the player comes in shock.
			player.transform.FindChild("Candle Character").animation.Play("Candle Scare R"); //Plays for Candle the cute little animation of when he sees the boss.
			playerScript.candleScared = true; //Makes the candle get scared in real time.
			GameObject explode = (GameObject)Instantiate(bossDeathExplosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(90, 0, 0)); //Instantiates the explosion effect as the boss rises.
			head.particleSystem.emissionRate = headParticleRate; //Restores the particle rates to a normal level.
			neck.particleSystem.emissionRate = neckParticleRate;
			splash.particleSystem.emissionRate = splashParticleRate;
			face.active = true; //Makes the boss's face active.
			face.renderer.material.mainTexture = awakeFaceTexture; //Awakes the boss's face.
			// WaitForSeconds uses scaled time, so at .5 the 1.5 seconds of waits below take about
			// 3 real seconds; timeScale is set back to 1 at the end.
			Time.timeScale = .5f; //Slows the game's timescale to half of the original time. Large number = Faster.
			animation["Water Boss Death"].wrapMode = WrapMode.Once; //Plays the animation once.
			animation.CrossFade("Water Boss Death", .3f); //Death animation for the boss.
			animation["Water Boss Death"].speed = .5f; //Plays this animation at half speed.
			roarSound.Play(); //Plays the roar sound.
			MainCamera.transform.animation.Play(); //Screen shake.
			foreach(GameObject bridge in bridgeWithPhysics) //For each bridge the game abides by.
			{
				float dist = (transform.position - bridge.transform.position).magnitude; //Checks the proximity of the bridges.
				// Only bridges tagged ObjectPhysics strictly closer than ObjectDistance are
				// released and thrown upward at 10 units per second; each needs a Rigidbody, and
				// the list was gathered once in Start.
				if(dist < ObjectDistance) //If the distance is less than the maximum object distance.
				{
					bridge.rigidbody.useGravity = true; //Let the bridge fall, not float in the air.
					bridge.rigidbody.isKinematic = false; //Has physics.
					float bridgeLaunchSpeed = 10; //The upward speed given to the bridge.
					Vector3 tVelocity = bridge.rigidbody.velocity; //Finds the velocity of the bridge that falls.
					tVelocity.y = bridgeLaunchSpeed; //Launches the bridge upward.
					bridge.rigidbody.velocity = tVelocity; //Sets the bridges proper velocity.
				}
			}
			yield return new WaitForSeconds(1f); //Waits a second.
			roarSound.Play(); //Plays the roar.
			MainCamera.transform.animation.Play(); //Plays the screen shake.
			yield return new WaitForSeconds(.5f); //Waits a little bit (half a second) for a second.
			MainCamera.transform.animation.Play(); //Repeates the rumble.
			// The lowered pitch stays until bossRestingStage picks a new random one.
			roarSound.pitch-=.2f; //Roar becomes a little lower.
			roarSound.Play(); //Plays this roar.
			Time.timeScale = 1; //Resumes normal game state.
			playerScript.GameOver = false; //Allowse the player to play the game again.
			playerScript.CanDamage = true; //Player restores damage when fight is finished.
			playerScript.CanJump = true; //Player restores jump when fight is finished.
			bossIsDead = false; //Boss can now be hurt by the player.
		}
	}

	IEnumerator ShootWater() //Shooting method.
	{
		if(!hasShot) //If the boss hasn't shot yet, then shoot.
		{
			// hasShot holds for the whole wait, so the calls Update makes each frame return at
			// once and shots come about fireRate apart.
			hasShot = true; //Overrides the function to make the boss shoot a few times, only once.
			yield return new WaitForSeconds(fireRate); //Waits until he shoot.
			animation.CrossFade("Water Boss Attack Right", .3f); //Attacks directly onto the player, but much more faster than "power down".
			animation["Water Boss Attack Right"].speed = .9f; //Plays at s speed .9 timescales.
			float distance = Vector3.Distance(transform.position, player.transform.position); //Get the distance between Candle and "The Beast".
			GameObject shot = (GameObject)Instantiate(bullet, new Vector3(face.transform.position.x, face.transform.position.y, face.transform.position.z),transform.rotation); //The shot is placed onto the face of the boss.
			// Speed grows with distance: 5 units away with bulletSpeed 8 gives 40 before the
			// vertical part is replaced by 9.
			shot.rigidbody.velocity = ((player.transform.position - transform.position).normalized * bulletSpeed*distance); //The shot's velocity to orient near/toward the player.
			float newHeight =9; //Upward speed of the shot.
			Vector3 velocity = shot.rigidbody.velocity; //Determine the shot's velocity after it's been shot.
			velocity.y = newHeight; //Sets the shot's upward velocity.
			shot.rigidbody.velocity = velocity; //Apply the velocity to the nwewly formed shot.
			bossShoot.Play(); //Play the sound.
			hasShot = false; //Let the boss shoot again.
		}
	}

	IEnumerator bossRestingStage() //Resting stage formation.
	{
		bossResting = true; //Make him rest.
		face.renderer.material.mainTexture = asleepFaceTexture; //Makes his eyes shut.
		animation.CrossFade("Water Boss Power Down", .5f); //Use a neutral, less flammable animation.
		animation["Water Boss Power Down"].speed = .5f; //Plays at half speed.
		yield return new WaitForSeconds(restingTime); //Waits for the resting time.
		face.renderer.material.mainTexture = awakeFaceTexture; //Now he shoots with eyes wide open.
		roarSound.pitch = Random.Range(.4f, .6f); //Gives the roar a random pitch between .4 and .6.
		roarSound.Play(); //Activates the boss's roar.
		MainCamera.transform.animation.Play(); //Animates the camera's shaking sequence.
		animation["Water Boss Death"].wrapMode = WrapMode.Once; //Plays the animation once.
		animation.CrossFade("Water Boss Death", .5f); //Fades into the rising animation.
		animation["Water Boss Death"].speed = .5f; //Plays at half speed.
		// Cleared before the 2 second wait, but stageTime is still at or below 0 during it, so the
		// boss neither shoots nor rests again until stageTime is restored.
		bossResting = false; //Gets the boss out of his resting stage.
		yield return new WaitForSeconds(2); //Has him rest for about 2 seconds until he's basically gotten his second wind.
		stageTime = stageTimeTemp; //Restores the boss's original stage time.
	}

	IEnumerator bossDeath() //What happens when the player has successfully killed the boss, "the Beast".
	{
		bossIsDead = true; //The boss is now physically dead.
		bossHealthFrameClone.transform.active = false; //Hides the health.
		titleDisplay.transform.active = false; //Hides the title.
		roarSound.Play();
		heart.active = false; //Makes the heart disappear at the end of the level.
		animation["Water Boss Death"].wrapMode = WrapMode.Once; //The way the animation works is that it plays only once.
		// Queued, so it plays after the current animation instead of cutting it off.
		animation.CrossFadeQueued("Water Boss Death", .3f); //Animation goes off that was formerly set as the boss's attack.
		animation["Water Boss Death"].speed = .5f; //Plays at a half speed.
		bobSpeed *= 3; //Triples the speed of his bobbing up and down.
		amplitude *=3; //Triples the distance of him bobbing.
		yield return new WaitForSeconds(1.5f); //Waits a second and a half in the boss's death seqeunce. 
		MainCamera.transform.animation.Play(); //Plays the camera shaking.
		GameObject explode = (GameObject)Instantiate(bossDeathExplosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(90, 0, 0)); //Instantiates the explosion from the boss.
		waterSplash.particleSystem.emissionRate = 0; //Makes the splash shut off.
		head.particleSystem.emissionRate = 0; //Shuts off the boss's head from shooting water.
		neck.particleSystem.emissionRate = 0; //Turns off neck spray.
		splash.particleSystem.emissionRate = 0; //Turns off the splash.
		yield return new WaitForSeconds(.2f); //Waits a fifth of a second when the boss dies.
		MainCamera.transform.animation.Play(); //Then the camera will start shaking.
		gameObject.SetActive(false); //Gets rid of the boss after he's been beaten.
		fightMusic.Stop(); //Stops the music after the boss is beaten.
	}
}
