/*
 * Runs a boss fight. Start caches the player, the camera script, the Rigidbodies under
 * castlePhysicsObjects, and creates the health frame and title text. Update compares the player's
 * distance to the grandparent transform with fightStartDist. The first approach runs the
 * StartFightNow intro; later approaches only show the HUD and restart the music; leaving hides the
 * HUD and fades the music out. Cannon balls hitting the boss lower HP in OnCollisionEnter: a
 * non-final hit runs a teleport sequence, and the final hit runs the death sequence, which drops
 * the castle pieces, blows up the Tesla objects, raises the bridges and destroys the grandparent.
 * The flags fightStart, fightStartAlready, bossHit, bossDestroyed and musicFading keep Update and
 * these coroutines in step.
 */
using System.Collections;
using System;


[Serializable]
public class SmokeMonsterDamage : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Hits the boss can take; the health bar's maximum is copied from this in Start.
    /// </summary>
    public int HP;
    /// <summary>
    /// Measured from the grandparent transform, not from this object.
    /// </summary>
    public int fightStartDist;
    int HPOriginal;
    public int afterDeathTime;
    public UnityEngine.GameObject deathEffect;
    public UnityEngine.GameObject teleport;
    public UnityEngine.GameObject bridge1;
    public UnityEngine.GameObject bridge2;
    public UnityEngine.GameObject bridge3;
    public UnityEngine.GameObject bridge4;
    public UnityEngine.GameObject bridge5;
    public UnityEngine.GameObject bridge6;
    public UnityEngine.GameObject bridge7;
    public UnityEngine.GameObject bossBody;
    public UnityEngine.GameObject Tesla1;
    public UnityEngine.GameObject Tesla2;
    public UnityEngine.GameObject Tesla3;
    public UnityEngine.GameObject Tesla4;
    public UnityEngine.GameObject Tesla5;
    public UnityEngine.GameObject teslaExplosion;
    public UnityEngine.GameObject teleportEffect;
    public int ObjectDistance;
    public UnityEngine.GameObject electricCloud;
    public UnityEngine.GameObject electricCloud3;
    public UnityEngine.GameObject castlePhysicsObjects;
    public UnityEngine.GameObject fightMusic;
    public UnityEngine.GUISkin customSkin;
    public UnityEngine.GameObject guitext;
    public UnityEngine.Color Whitecolor;
    public UnityEngine.GameObject bossHealthFrame;
    UnityEngine.GameObject titleDisplay;
    bool fightStart;
    bool fightStartAlready;
    bool displayHUD;
    /// <summary>
    /// Reference resolution that OnGUI scales its fixed rectangles from.
    /// </summary>
    float originalWidth;
    float originalHeight;
    UnityEngine.Vector3 scale;
    float playerRange;
    bool frameDrawn;
    UnityEngine.GameObject bossHealthFrameClone;
    /// <summary>
    /// Every Rigidbody under castlePhysicsObjects, released when the boss dies and frozen again
    /// before it is destroyed.
    /// </summary>
    UnityEngine.Component[] RBs;
    float dist;
    UnityEngine.GameObject go;
    UnityEngine.GameObject[] brickWithPhysics;
    bool bossDestroyed;
    bool bossHit;
    bool musicFading;
    UnityEngine.GameObject player;
    Player playerScript;
    UnityEngine.Camera MainCamera;
    CameraAttributes camMainScript;
    Lightning lightningScript;
    ElectricBallSpanwer SpawnTime;
    /// <summary>
    /// Defaults only; values set in the Inspector replace them.
    /// </summary>
    public SmokeMonsterDamage()
    {
        HP = 2;
        afterDeathTime = 3;
        ObjectDistance = 10;
        originalWidth = 640f;
        originalHeight = 400f;
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Needs an object tagged MainCamera with CameraAttributes, an object named "Player" with
        // Player, and electricCloud carrying ElectricBallSpanwer.
        MainCamera = UnityEngine.GameObject.FindWithTag("MainCamera").camera;
        this.player = UnityEngine.GameObject.Find("Player");
        playerScript = ((Player)(player.GetComponent("Player")));
        camMainScript = ((CameraAttributes)(MainCamera.GetComponent("CameraAttributes")));
        brickWithPhysics = UnityEngine.GameObject.FindGameObjectsWithTag("ObjectPhysics");
        {
            // dist ends up holding the distance to the last brick in the array; if no bricks are
            // found it stays 0.
            int _it = 0;
            UnityEngine.GameObject[] _iterator0 = brickWithPhysics;
            for (int _it0 = _iterator0.Length; _it < _it0; _it++)
            {
                UnityEngine.GameObject bricks = _iterator0[_it];
                dist = ((transform.position - bricks.transform.position).magnitude);
            }
        }
        lightningScript = ((Lightning)(transform.GetComponent("Lightning")));
        RBs = castlePhysicsObjects.GetComponentsInChildren(typeof(UnityEngine.Rigidbody));
        // Copied after the Inspector values are applied, so this is the real starting HP.
        HPOriginal = HP;
        bossHealthFrameClone = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(bossHealthFrame, new UnityEngine.Vector3(0.5f, 0.1005f, 0), UnityEngine.Quaternion.identity)));
        bossHealthFrameClone.transform.localScale = new UnityEngine.Vector3(0.25f, 0.068f, 1f);
        titleDisplay = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(guitext)));
        // A GUIText position is a fraction of the screen: centred across, and 13% up from the
        // bottom.
        titleDisplay.transform.position = new UnityEngine.Vector3(0.5f, 0.13f, 1f);
        titleDisplay.guiText.color = Whitecolor;
        titleDisplay.guiText.text = "Smoke Monster";
        SpawnTime = ((ElectricBallSpanwer)(electricCloud.GetComponent("ElectricBallSpanwer")));
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = customSkin;
        // At 1280x800 the scale is 2, so the bar's rectangle at x 255, y 352 is drawn at 510, 704.
        scale.x = ((float)UnityEngine.Screen.width / originalWidth);
        scale.y = ((float)UnityEngine.Screen.height / originalHeight);
        scale.z = 1;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, scale);
        if (!bossDestroyed && fightStart && displayHUD)
        {
            // The thumb's size is HP within the range 0..HPOriginal, so the filled part shrinks as
            // hits land; for example, 3 of 6 fills half.
            UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(255f, 352f, 130f, 260f), 0, HP, 0, HPOriginal);
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Keeps HP at 1 or more, so the final-hit branch, which needs HP == 1, can still match,
        // even if HP is set to 0 in the Inspector.
        if (HP < 1)
        {
            HP = 1;
        }
        playerRange = UnityEngine.Vector3.Distance(transform.parent.parent.position, player.transform.position);
        // Three cases: the first entry starts the intro; re-entry after the intro only restores
        // the fight; going out of range ends it. While the intro runs, fightStart is true, so the
        // first two branches do not fire again.
        if (playerRange < fightStartDist && !fightStart && !fightStartAlready)
        {
            StartCoroutine(StartFightNow());
        }
        else if (playerRange < fightStartDist && !fightStart && fightStartAlready)
        {
            fightStart = true;
            displayHUD = true;
            // Also restarts music that is fading; startMusic clears musicFading, so the fade loop
            // exits without stopping the track.
            if (!fightMusic.audio.isPlaying || musicFading)
            {
                startMusic();
            }
            bossHealthFrameClone.transform.active = true;
            titleDisplay.transform.active = true;
        }
        else if (playerRange >= fightStartDist)
        {
            fightStart = false;
            displayHUD = false;
            // musicFading stops a new fade from starting every frame while the player is away.
            if (fightMusic.audio.isPlaying && !musicFading)
            {
                musicFading = true;
                StartCoroutine(stopMusic());
            }
            if (!bossDestroyed)
            {
                bossHealthFrameClone.transform.active = false;
                titleDisplay.transform.active = false;
            }
        }
        // After death the HUD stays hidden whatever the range.
        if (bossDestroyed)
        {
            bossHealthFrameClone.transform.active = false;
            titleDisplay.transform.active = false;
        }
    }

    /// <summary>
    /// An intro of about 7.9 s (2 + 1 + 2 + 0.4 + 2.5). The player is frozen through GameOver,
    /// CanDamage and CanJump, and the camera is slowed five times and aimed at the boss. All of
    /// this is undone at the end, and only then is fightStartAlready set, which makes this run
    /// once.
    /// </summary>
    public virtual System.Collections.IEnumerator StartFightNow()
    {
        if (!fightStartAlready)
        {
            fightStart = true;
            playerScript.GameOver = true;
            playerScript.CanDamage = false;
            playerScript.CanJump = false;
            startMusic();
            camMainScript.smoothTime = camMainScript.smoothTime * 5;
            camMainScript.target = transform;
            yield return new UnityEngine.WaitForSeconds(2);
            MainCamera.transform.animation.Play();
            // Rewinds the grandparent's move animation, so it starts from its first frame when
            // played again at the end.
            transform.parent.parent.animation["Smoke Monster Move Animation"].normalizedTime = 0;
            transform.parent.audio.Play();
            transform.parent.animation.CrossFade("Water Boss Death", 0.2f);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(1);
            transform.parent.animation.CrossFadeQueued("Water Boss Power Down", 0.2f);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(2);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.4f);
            MainCamera.transform.animation.Play();
            // The HUD shows before control returns, while the camera travels back to the player.
            displayHUD = true;
            bossHealthFrameClone.transform.active = true;
            titleDisplay.transform.active = true;
            camMainScript.target = player.transform;
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(2.5f);
            // Dividing by 5 undoes the earlier multiply, if nothing else has changed smoothTime in
            // between.
            camMainScript.smoothTime = camMainScript.smoothTime / 5;
            transform.parent.parent.animation.Play();
            transform.parent.animation.CrossFade("Water Boss Power Down", 0.2f);
            playerScript.GameOver = false;
            playerScript.CanDamage = true;
            playerScript.CanJump = true;
            fightStartAlready = true;
        }
    }

    /// <summary>
    /// Unity runs this IEnumerator as a coroutine. The first block takes HP off for every cannon
    /// ball while HP &gt; 1, even during a teleport sequence. The checks that follow then see the
    /// new HP: with HP 3, the first hit leaves 2 and teleports, and the second leaves 1 and goes
    /// straight into the death branch. With the default of 2, a single hit kills.
    /// </summary>
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision other)
    {
        if (((UnityEngine.Object)other.transform).name == "Cannon Ball(Clone)" && HP > 1 && !bossDestroyed)
        {
            HP--;
            MainCamera.transform.animation.Play();
            transform.parent.animation.CrossFade("Water Boss Take Damage", 0.2f);
            MainCamera.transform.animation.Play();
        }
        if (((UnityEngine.Object)other.transform).name == "Cannon Ball(Clone)" && HP > 1 && !bossDestroyed && !bossHit)
        {
            // bossHit stops a second teleport sequence from overlapping this one. Hits that land
            // meanwhile still lower HP.
            bossHit = true;
            playerScript.GameOver = true;
            playerScript.CanDamage = false;
            ((UnityEngine.LineRenderer)(lightningScript.GetComponent(typeof(UnityEngine.LineRenderer)))).enabled = true;
            lightningScript.targetObject = player.gameObject;
            transform.particleSystem.Play();
            transform.parent.audio.Play();
            transform.parent.parent.animation.Stop();
            teleport.audio.Play();
            yield return new UnityEngine.WaitForSeconds(1);
            // The effect is parented to the player, so it follows the player until the move.
            UnityEngine.GameObject teleportEffectClone = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(teleportEffect, player.transform.position, player.transform.rotation)));
            teleportEffectClone.transform.parent = player.transform;
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(1);
            lightningScript.targetObject = null;
            MainCamera.transform.animation.Play();
            // Moves the player to the teleport object after the 2 s of lightning.
            player.transform.position = teleport.transform.position;
            ((UnityEngine.LineRenderer)(lightningScript.GetComponent(typeof(UnityEngine.LineRenderer)))).enabled = false;
            UnityEngine.Object.Instantiate(teleportEffect, player.transform.position, player.transform.rotation);
            yield return new UnityEngine.WaitForSeconds(1);
            transform.parent.parent.animation.Play();
            playerScript.GameOver = false;
            playerScript.CanDamage = true;
            // The spawn interval shrinks by a tenth of itself on each teleport: 10 becomes about
            // 9.09, then about 8.26.
            SpawnTime.spawnTimer = SpawnTime.spawnTimer / 1.1f;
            // Integer division: with HPOriginal 5 the limit is 2, so electricCloud3 turns on once
            // HP is 2 or less.
            if (HP <= (HPOriginal / 2))
            {
                electricCloud3.transform.active = true;
            }
            bossHit = false;
        }
        else if (((UnityEngine.Object)other.transform).name == "Cannon Ball(Clone)" && HP == 1 && !bossDestroyed && !bossHit)
        {
            // Set first, so no later collision can enter either branch again.
            bossDestroyed = true;
            playerScript.GameOver = true;
            playerScript.CanDamage = false;
            // Clears poison before the player is frozen for the cutscene.
            playerScript.poisoned = false;
            transform.parent.parent.animation.Stop();
            transform.parent.audio.Play();
            MainCamera.transform.animation.Play();
            transform.parent.animation.CrossFade("Water Boss Take Damage", 0.2f);
            yield return new UnityEngine.WaitForSeconds(1);
            MainCamera.transform.animation.Play();
            teleport.audio.Play();
            transform.parent.animation.CrossFade("Water Boss Death", 0.2f);
            yield return new UnityEngine.WaitForSeconds(1);
            transform.parent.audio.Play();
            UnityEngine.GameObject deathEffectClone = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(deathEffect, transform.position, transform.rotation)));
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            {
                // GetComponentsInChildren was given the Rigidbody type, so each element casts.
                // Making the bodies dynamic with gravity lets the castle pieces fall.
                int _it = 0;
                UnityEngine.Component[] _iterator1 = RBs;
                for (int _it0 = _iterator1.Length; _it < _it0; _it++)
                {
                    UnityEngine.Rigidbody Objects = ((UnityEngine.Rigidbody)(_iterator1[_it]));
                    Objects.isKinematic = false;
                    Objects.useGravity = true;
                }
            }
            castlePhysicsObjects.audio.Play();
            bossBody.transform.active = false;
            fightMusic.audio.Stop();
            // The five Tesla objects are disabled one at a time, 0.2 s apart, each replaced by an
            // explosion and a camera shake.
            Tesla1.transform.active = false;
            UnityEngine.Object.Instantiate(teslaExplosion, Tesla1.transform.position, Tesla1.transform.rotation);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            Tesla2.transform.active = false;
            UnityEngine.Object.Instantiate(teslaExplosion, Tesla2.transform.position, Tesla2.transform.rotation);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            Tesla3.transform.active = false;
            UnityEngine.Object.Instantiate(teslaExplosion, Tesla3.transform.position, Tesla3.transform.rotation);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            Tesla4.transform.active = false;
            UnityEngine.Object.Instantiate(teslaExplosion, Tesla4.transform.position, Tesla4.transform.rotation);
            MainCamera.transform.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            Tesla5.transform.active = false;
            UnityEngine.Object.Instantiate(teslaExplosion, Tesla5.transform.position, Tesla5.transform.rotation);
            MainCamera.transform.animation.Play();
            electricCloud.active = false;
            electricCloud3.active = false;
            yield return new UnityEngine.WaitForSeconds(afterDeathTime);
            camMainScript.smoothTime = camMainScript.smoothTime * 4;
            camMainScript.target = bridge1.transform;
            transform.audio.Play();
            bridge1.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            // The seven bridge animations start 0.2 s apart, so they rise in order.
            bridge2.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            bridge3.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            bridge4.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            bridge5.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            bridge6.animation.Play();
            yield return new UnityEngine.WaitForSeconds(0.2f);
            bridge7.animation.Play();
            yield return new UnityEngine.WaitForSeconds(4);
            camMainScript.target = player.transform;
            yield return new UnityEngine.WaitForSeconds(1.5f);
            camMainScript.smoothTime = camMainScript.smoothTime / 4;
            playerScript.GameOver = false;
            playerScript.CanDamage = true;
            {
                // The fallen pieces are frozen where they landed, so they stay put once the boss
                // is gone.
                int _it = 0;
                UnityEngine.Component[] _iterator2 = RBs;
                for (int _it0 = _iterator2.Length; _it < _it0; _it++)
                {
                    UnityEngine.Rigidbody Objects = ((UnityEngine.Rigidbody)(_iterator2[_it]));
                    Objects.isKinematic = true;
                    Objects.useGravity = false;
                }
            }
            // Destroying the grandparent also removes this object, which is one of its
            // descendants, and so ends this coroutine.
            UnityEngine.Object.Destroy(transform.parent.parent.gameObject);
        }
    }

    public virtual void startMusic()
    {
        // Resets the volume that stopMusic may have faded out, and ends that fade.
        musicFading = false;
        fightMusic.audio.volume = 0.75f;
        fightMusic.audio.Play();
    }

    public virtual System.Collections.IEnumerator stopMusic()
    {
        // Fades from 0.75 by 0.02 every 0.05 s, which takes 38 steps or about 1.9 s, then stops,
        // unless startMusic has ended the fade.
        while (fightMusic.audio.volume > 0 && musicFading)
        {
            fightMusic.audio.volume = fightMusic.audio.volume - 0.02f;
            yield return new UnityEngine.WaitForSeconds(0.05f);
        }
        if (musicFading)
        {
            fightMusic.audio.Stop();
        }
    }

    public virtual void Main()
    {
    }
}
