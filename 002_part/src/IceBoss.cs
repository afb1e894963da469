using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Boss phases cycle shard rain, then zap, then sleep, then a shout and back to shard rain. The
/// cycle is driven by the three start flags, and only one phase runs per frame.
/// </summary>
[System.Serializable]
public class IceBoss : MonoBehaviour{
public int bossHealth = 0;
private int bossHealthOriginal = 0;
private IceBlockDestroy HpScript;
public float stageTime = 15;
public float stageSleepTime = 15;
/// <summary>
/// Inspector values for the phase lengths, kept so each phase can restore its timer when it ends.
/// </summary>
private float stageTimeOrig = 0;
private float stageSleepTimeOrig = 0;
public GameObject deathEffect;
public AudioSource fightMusic;
public float zapTimer = 0.5f;
public float shardDropTimer = 0.1f;
public GameObject chestParticle;
public GameObject iceDrop;
private GameObject iceDropClone;
public GameObject snow1;
public GameObject snow2;
public GameObject snow3;
public GameObject snow4;
public GameObject snow5;
public GameObject snow6;
public GameObject shoutEffect;
public GameObject iceBossAnims;
public GameObject zapper;
public GameObject iceBlock;
public GameObject[] zapSpot;
public GameObject[] shardDropSpot;
public GameObject killZone1;
public GameObject killZone2;
public GameObject sleepSound;
public List<Transform> zapSpotArrayList = new List<Transform>();
public List<Transform> shardDropSpotArrayList = new List<Transform>();
private bool shardAttackStart;
private bool zapAttackStart;
private bool sleepStart;
private bool startZapping;
private bool zapAgain = true;
private bool dropAgain = true;
private bool fightStarted = false;
private GameObject player;
private Player playerScript;
private Camera MainCamera;
private CameraAttributes camMainScript;
private Renderer[] renderChildren;
private LineRenderer[] lineRenderChildren;
private Lightning beamScript;
private bool bossIsDead = false;
public GUISkin customSkin;
public GameObject guitext;
public Color Whitecolor;
public GameObject bossHealthFrame;
private bool displayHUD = false;
private float originalWidth = 640; // define here the original resolution
private float originalHeight = 400; // you used to create the GUI contents 
private Vector3 scale;
private bool frameDrawn = false;
private GameObject bossHealthFrameClone;
private GameObject titleDisplay;

public void Start () // sets everything up at the beginning of the level
{
	stageTimeOrig = stageTime;
	stageSleepTimeOrig = stageSleepTime;
	MainCamera = GameObject.FindWithTag("MainCamera").camera;
	camMainScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	renderChildren = transform.GetComponentsInChildren<Renderer>();
	lineRenderChildren = transform.GetComponentsInChildren<LineRenderer>();
	beamScript = (Lightning)zapper.transform.GetComponent("Lightning");
	HpScript = (IceBlockDestroy)zapper.transform.GetComponent("IceBlockDestroy");
	// Health mirrors the hit counter on the zapper's IceBlockDestroy. The starting value becomes
	// the full length of the health bar.
	bossHealth = HpScript.timesHit;
	bossHealthOriginal = bossHealth;
	
    // Only direct children named exactly "zapSpot" or "Shard Rain" are collected. Each list needs
    // at least one entry, since the attacks index it by a random pick.
    foreach(Transform child in transform)
    {
        if (child.name == "zapSpot") 
        {
            zapSpotArrayList.Add(child); // add zap spot
        }
    }
    
    foreach(Transform child in transform)
    {
        if (child.name == "Shard Rain") 
        {
            shardDropSpotArrayList.Add(child); // add shard drop spot
        }
    }
	
	// The boss starts invisible. The renderers are switched on by the intro in OnTriggerEnter.
	foreach (Renderer a in renderChildren)
	{
		a.enabled = false;
	}
	
	foreach (LineRenderer b in lineRenderChildren)
	{
		b.enabled = false;
	}
	
	bossHealthFrameClone = (GameObject)Instantiate(bossHealthFrame, new Vector3(0.5f, 0.1005f, 0), Quaternion.identity);
	bossHealthFrameClone.transform.localScale = new Vector3(0.25f, 0.068f, 1);
	// A GUIText position is a viewport fraction, so 0.5 centres the title horizontally.
	titleDisplay = (GameObject)Instantiate(guitext);
	titleDisplay.transform.position = new Vector3(0.5f, 0.13f, 1);
	titleDisplay.guiText.color = Whitecolor;
	titleDisplay.guiText.text = "Ice Monster";
	
	// Both stay hidden until OnGUI sees the fight running.
	bossHealthFrameClone.transform.active = false;
	titleDisplay.transform.active = false;
}

public void OnGUI () 
{ 
	
	GUI.skin = customSkin;
	
	// The GUI is laid out for 640x400 and stretched to the screen. At 1280x800 the scale is (2,
	// 2), so the bar rect at (255, 352) draws at (510, 704).
	scale.x = Screen.width/originalWidth; // calculate hor scale
	scale.y = Screen.height/originalHeight; // calculate vert scale
	scale.z = 1;
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
	
	if (bossIsDead == false && fightStarted == true) // displays boss health on screen
	{
		bossHealthFrameClone.transform.active = true;
		titleDisplay.transform.active = true;
		// A zero-size scrollbar whose thumb position shows health between 0 and the starting
		// value. With 5 of 10 left, the thumb sits in the middle.
		GUI.HorizontalScrollbar(new Rect (255,352, 130,260), 0, bossHealth, 0, bossHealthOriginal);
	}
}

public void Update () // is updated each frame
{
    // Fight starts a new attack coroutine every frame. The dropAgain and zapAgain flags are what
    // hold spawns to one per wait.
    if (fightStarted == true && bossIsDead == false) // start the fight if the boss is not dead and the fight has started
    {
        Fight();
    }
    
    if (bossHealth <= 0 && bossIsDead == false) // if the boss has lost all health and is not dead then
    {
        // bossDeath sets bossIsDead before its first yield, so this starts only once.
        StartCoroutine(bossDeath()); // boss dies
    }
    
    if (playerScript.bIsDead == true) // if the player has died it resets the fight.
    {
        StartCoroutine(resetFight());
    }
}

public IEnumerator resetFight() // resets the fight
{
    yield return new WaitForSeconds(1.5f); // short wait
    fightMusic.Stop(); // stops the boss music
    bossIsDead = false; // resets fight variables
    fightStarted = false;
    bossHealth = HpScript.timesHit = bossHealthOriginal;
    bossHealthFrameClone.transform.active = false;
    titleDisplay.transform.active = false;
    stageTime = stageTimeOrig;
    stageSleepTime = stageSleepTimeOrig;
    shardAttackStart = false; // the next intro starts the first attack again
    zapAttackStart = false;
    sleepStart = false;
    chestParticle.particleSystem.enableEmission = false; // shuts the chest if it died while the boss slept
    chestParticle.transform.parent.gameObject.collider.enabled = false;
    killZone1.transform.active = false;
    killZone2.transform.active = false;
    
    // With fightStarted false and the boss hidden again, entering the trigger replays the whole
    // intro.
    foreach (Renderer a in renderChildren) // disables its self
	{
		a.enabled = false;
	}
	
	foreach (LineRenderer b in lineRenderChildren)
	{
		b.enabled = false;
	}
}

public IEnumerator bossDeath() // boss death
{
     bossIsDead = true;
     bossHealthFrameClone.transform.active = false;
     titleDisplay.transform.active = false;
     iceBossAnims.animation.CrossFade("Ice Boss Death"); // play die animation
     iceBossAnims.animation["Ice Boss Death"].speed = 1; // sets its speed
     shoutEffect.transform.audio.Play(); // hits ground
     yield return new WaitForSeconds(1);
     audio.Play(); // roar
     yield return new WaitForSeconds(1); 
     Instantiate(deathEffect, iceBossAnims.transform.position, iceBossAnims.transform.rotation);
     yield return new WaitForSeconds(2);
     Destroy(gameObject);
}

public void Fight() // for fight attacks
{
    // Health is re-read from timesHit every frame, so any other value written to bossHealth lasts
    // only until the next Fight call.
    bossHealth = HpScript.timesHit; // boss health = IceBlockDestroy timesHit variable
    
    if (bossIsDead == false)
    {
        // Checked in this order, so the shard phase wins if more than one flag is set.
        if (shardAttackStart == true) // starts the first attack
        {
            StartCoroutine(shardRainAttack());
        }
        
        else if (zapAttackStart == true) // start the second attack
        {
            StartCoroutine(zapAttack());
        }
        
        else if (sleepStart == true) // starts the sleeping state
        {
            StartCoroutine(sleep());
        }
    }
}

public IEnumerator shardRainAttack() // first attack
{
    // The timer drops by one frame's time per call. With Fight calling once per frame, stageTime
    // 15 gives about 15 seconds of shard rain.
    if (stageTime > 0)
    {
        if (iceBossAnims.audio.isPlaying == false) // plays localized animations
        {
            iceBossAnims.audio.Play();
        }
            
        iceBossAnims.animation.CrossFade("Ice Boss Call");
        iceBossAnims.animation["Ice Boss Call"].speed = 1.5f;
            
        stageTime -= Time.deltaTime;
            
        if (dropAgain == true) // controls the droppings for the attack
        {
            // Integer Random.Range excludes the maximum, so the index always falls inside a
            // non-empty list.
            int index = UnityEngine.Random.Range(0,shardDropSpotArrayList.Count);
            beamScript.targetObject = shardDropSpotArrayList[index].gameObject;
            dropAgain = false;
            // Each drop is shifted up to 0.5 left or right of the chosen spot so drops don't
            // stack.
            GameObject iceDropClone = (GameObject)Instantiate(iceDrop, new Vector3(shardDropSpotArrayList[index].transform.position.x + Random.Range(-0.5f,0.5f), shardDropSpotArrayList[index].transform.position.y, shardDropSpotArrayList[index].transform.position.z), shardDropSpotArrayList[index].transform.rotation);
            iceDropClone.transform.localScale = new Vector3(3,4,3);
            // With the default 0.1, drops come every 0.1 to 0.6 seconds.
            yield return new WaitForSeconds(shardDropTimer + Random.Range(0,0.5f));
            MainCamera.transform.animation.Play(); // shake camera on each drop
            dropAgain = true;
        }
    }
        
    else if (stageTime <= 0)
    {
        beamScript.targetObject = zapper.transform.gameObject; // set the target object
        // The flags change only after this wait, so the shard phase stays selected for these 2
        // seconds.
        yield return new WaitForSeconds(2);
        stageTime = stageTimeOrig; 
        shardAttackStart = false; // ends the attack
        zapAttackStart = true; // starts the next
    }
}

public IEnumerator zapAttack() // second attack
{
    if (stageTime > 0)
        {
            iceBossAnims.animation.CrossFade("Ice Boss Beam");
            iceBossAnims.animation["Ice Boss Beam"].speed = 2;
            
            stageTime -= Time.deltaTime;
            
            if (zapAgain == true) // controls the ice zap attack
            {
                int index = UnityEngine.Random.Range(0,zapSpotArrayList.Count);
                zapAgain = false;
                // The beam points at the chosen spot for 0.1 seconds, then swings back to the
                // zapper.
                beamScript.targetObject = zapSpotArrayList[index].gameObject;
                zapSpotArrayList[index].transform.audio.Play(); // play audio
                yield return new WaitForSeconds(0.1f);
                beamScript.targetObject = zapper.transform.gameObject;
                zapSpotArrayList[index].transform.particleSystem.Play(); // play animation
                
                Collider[] hitColliders = Physics.OverlapSphere(zapSpotArrayList[index].position, 0.1f); // if its not already frozen, freeze,
                if(hitColliders.Length < 0.1f){
			    yield return new WaitForSeconds(0.5f);
			    Instantiate(iceBlock, zapSpotArrayList[index].transform.position, zapSpotArrayList[index].transform.rotation);
			    }
                
                // With the default 0.5, zaps come every 0.5 to 0.6 seconds.
                yield return new WaitForSeconds(zapTimer + Random.Range(0,0.1f)); // wait.
                zapAgain = true;
            }
            
        }
        
    else if (stageTime <= 0)
    {
        if (zapper != null) // set target object
        {
            beamScript.targetObject = zapper.transform.gameObject;
        }
        zapAttackStart = false; // ends the attack, so no more zaps start during the wait
        yield return new WaitForSeconds(2);
        stageTime = stageTimeOrig; // restore stage time
        shardAttackStart = false;
        sleepSound.audio.Play(); // play sleeping audio
        sleepStart = true; // start next attack
    }
}

/// <summary>
/// While sleeping, the boss shows the chest effect and enables the collider on chestParticle's
/// parent. Both are turned off when the phase ends.
/// </summary>
public IEnumerator sleep() // sleep attack
{
    if (stageSleepTime > 0)
        {
            // Cross-fading only when the clip isn't already playing keeps the per-frame calls from
            // restarting it.
            if (iceBossAnims.animation.IsPlaying("Ice Boss Sleep") == false)
            {
            	iceBossAnims.animation.CrossFade("Ice Boss Sleep"); // sets the localized animations
            	iceBossAnims.animation["Ice Boss Sleep"].speed = 1.5f;
        	}
        	
            if (zapper != null)
            {
                beamScript.targetObject = zapper.transform.gameObject;
                chestParticle.particleSystem.enableEmission = true; // while in this state the boss charges up, after that he attacks
                chestParticle.transform.parent.gameObject.collider.enabled = true;
            }
            
            stageSleepTime -= Time.deltaTime;
        }
        
    else if (stageSleepTime <= 0)
    {
        if (zapper != null) // if it exists
        {
            chestParticle.particleSystem.enableEmission = false; // stop charging up
            chestParticle.transform.parent.gameObject.collider.enabled = false;
            stageSleepTime = stageSleepTimeOrig;
        }
        
        zapAttackStart = false; // reset the boolean
        sleepStart = false;
        
        iceBossAnims.animation.CrossFade("Ice Boss Shout"); // sets the animations to shout
        iceBossAnims.animation["Ice Boss Shout"].speed = 0.5f;
        MainCamera.transform.animation.Play(); // shake camera
        shoutEffect.transform.audio.Play();// shout audio effect
        MainCamera.transform.animation.Play();
        shoutEffect.transform.particleSystem.Play();// shout particle effect
        MainCamera.transform.animation.Play();
        
        yield return new WaitForSeconds(2);
        // Returning to the first phase after the shout closes the attack cycle.
        shardAttackStart = true; // stop the current attack and start the first
    }
}

/// <summary>
/// Intro sequence, about 6.8 seconds of waits in total. The player is frozen and cannot be damaged
/// until it ends.
/// </summary>
public IEnumerator OnTriggerEnter(Collider hit) // when the player steps into the area
{
    if (hit.gameObject.name == "Player" && fightStarted == false)
    {
        fightMusic.Play(); // boss music
        playerScript.GameOver = true; // stop player moving
        playerScript.CanDamage = false; // player can't take damage
        playerScript.CanJump = false; // stop jumping
        // Multiplied here and divided by 5 at the end of the intro; the two must stay paired or
        // the camera lag drifts.
        camMainScript.smoothTime = camMainScript.smoothTime * 5; // allow camera to catch up to the boss
        camMainScript.target = this.transform; // target the boss
        MainCamera.transform.animation.Play(); // camera shake
        this.animation.Play(); // boss rise animation
        foreach (Renderer renderer in renderChildren)
        {
            renderer.enabled = true;
        }
        
        audio.Play(); // boss sound
        snow1.transform.particleSystem.Play(); // snow particle 1
        yield return new WaitForSeconds(0.2f); // wait
        MainCamera.transform.animation.Play(); // camera shake
        snow2.transform.particleSystem.Play(); // snow particle again
        yield return new WaitForSeconds(0.2f);
        MainCamera.transform.animation.Play();
        snow6.transform.particleSystem.Play(); // snow particle again
        snow3.transform.particleSystem.Play(); // snow particle again
        yield return new WaitForSeconds(0.2f);
        MainCamera.transform.animation.Play();
        snow4.transform.particleSystem.Play(); // snow particle again
        yield return new WaitForSeconds(0.2f);
        snow5.transform.particleSystem.Play(); // snow particle again
        foreach (LineRenderer renderer in lineRenderChildren) // enable child object of lightning burst revealing the ice beast
        {
            renderer.enabled = true;
        }
        yield return new WaitForSeconds(1);
        iceBossAnims.animation.CrossFade("Ice Boss Shout"); // shout animation
        iceBossAnims.animation["Ice Boss Shout"].speed = 0.5f; 
        MainCamera.transform.animation.Play();// camera shake
        yield return new WaitForSeconds(1);
        shoutEffect.transform.audio.Play(); // shout audio
        MainCamera.transform.animation.Play();
        shoutEffect.transform.particleSystem.Play();
        MainCamera.transform.animation.Play();
        camMainScript.target = player.transform; // follow player
        yield return new WaitForSeconds(2);
        MainCamera.transform.animation.Play();
        iceBossAnims.animation.CrossFade("Ice Boss Beam");
        iceBossAnims.animation["Ice Boss Beam"].speed = 2;
        beamScript.targetObject = killZone1; // zap kill ground
        killZone1.transform.active = true;
        killZone1.audio.Play(); // on boss platform
        yield return new WaitForSeconds(1);
        beamScript.targetObject = killZone2; // zap kill ground
        killZone2.transform.active = true;
        killZone2.audio.Play(); // on boss platform
        yield return new WaitForSeconds(1);
        if (zapper != null) 
        {
            beamScript.targetObject = zapper.transform.gameObject;
        }
        snow5.transform.particleSystem.Play(); // snow
        camMainScript.smoothTime = camMainScript.smoothTime / 5; // set smooth time back to usual
        playerScript.GameOver = false; // return back to normal
        playerScript.CanDamage = true;
        playerScript.CanJump = true;
        // Set last so Update does not run attacks during the intro.
        fightStarted = true; // fight start now
        shardAttackStart = true;
    }
}
}
