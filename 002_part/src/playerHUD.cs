/*
 * Runs the player's heads-up display on each GUI pass, switching its parts on or off by game
 * state. Start finds the player, the pause menu and the named HUD objects in the scene, and makes
 * hidden clones of the button prompts. OnGUI reads those fields, so Start must have run first.
 * During play, OnGUI shows the HUD and counters and picks the prompts that match keyboardInput. It
 * also picks a health skin by current health, lowers the flame emission and loops a warning sound
 * when health is low, and draws the health frame scaled to the screen. On game over it hides the
 * HUD again.
 */
using UnityEngine;

public class playerHUD : MonoBehaviour
{
    public GUISkin healthBarSkinHigh;
    public GUISkin healthBarSkinLow;
    public AudioSource lowHealthAudio;

    public Texture2D healthFrame;

    public GameObject mapIcon;
    private GameObject mapIngame;
    private object mapIngameScript;
    /// <summary>
    /// Only read here: while true, one of the two map prompts is shown; while false, both are
    /// hidden.
    /// </summary>
    public bool mapIngameFound = false;
    private GameObject mapHUDIcon;

    public GameObject fireballPCButton;
    public GameObject fireballXboxButton;
    public GameObject fireballPS4Button;
    private GameObject button;
    public GameObject mapPCButton;
    public GameObject mapXboxButton;
    public GameObject mapPS4Button;
    private GameObject mapButton;

    private GUIText fireballCounter;
    private GUIText shardCounter;
    private GUITexture shardIcon;

    private bool frameDrawn = false;
    private GameObject healthFrameClone;

    private GameObject mapIconClone;

    private GUITexture fireballIcon;
    private GUITexture healthBarBackground;


    private GameObject fireballXboxButtonClone;
    private GameObject fireballPCButtonClone;
    private GameObject mapXboxButtonClone;
    private GameObject mapPCButtonClone;


    //The original width and height of the screen that you built the non-responsive gui upon.
    //Changed to 640x400 because this is our default resolution.
    private float originalWidth = 640f;
    private float originalHeight = 400f;

    private Vector3 scale;

    private GameObject player;
    private GameObject pauseMenu;
    /// <summary>
    /// A latch, so that Play is called once for each low-health stretch and not on every GUI pass.
    /// </summary>
    private bool audioPlayed = false;
    private Player playerScript;
    private script_pauseMenu pauseMenuScript;

    /// <summary>
    /// The flame emission rate before any low-health change, cut to an int. It is the value
    /// restored above 15 health, and the base for the divided rate below that.
    /// </summary>
    private int flameOriginalRate;
    private GUIText glassText;

    private bool fireballUIAnimationPlayed;
    private bool fireballStartUIAnimationPlayed;

    void Start()
    {
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");

        button = fireballXboxButton;
        mapButton = mapXboxButton;



        // Read in Start, before any low-health pass has lowered the rate, so the stored value is
        // the unlowered one.
        flameOriginalRate = (int)playerScript.flameParticleSystem.emissionRate;
        mapIngame = GameObject.Find("Map in-Game");
        mapIngameScript = mapIngame.GetComponent("MapCollect");
        pauseMenu = GameObject.Find("Game Manager");
        pauseMenuScript = (script_pauseMenu)pauseMenu.GetComponent("script_pauseMenu");
        fireballCounter = GameObject.Find("GUI Text - Fireball Counter").guiText;
        shardCounter = GameObject.Find("GUI Text - Glass Collected").guiText;
        glassText = GameObject.Find("GUI Text - Glass (/25)").guiText;
        mapHUDIcon = GameObject.Find("Map HUD");
        fireballIcon = GameObject.Find("Fireball Icon").guiTexture;
        shardIcon = GameObject.Find("Glass Collected").guiTexture;
        healthBarBackground = GameObject.Find("Health Frame Background").guiTexture;

        // Both fireball clones share one position and start inactive, and OnGUI turns on only the
        // one that matches the input mode.
        fireballXboxButtonClone = (GameObject)Instantiate(button, new Vector3(0.37f, 0.897f, -1), Quaternion.identity);
        fireballXboxButtonClone.gameObject.transform.localScale = new Vector3(0.035f, 0.06f, 1.0f);
        fireballXboxButtonClone.SetActive(false);

        fireballPCButtonClone = (GameObject)Instantiate(fireballPCButton, new Vector3(0.37f, 0.897f, -1), Quaternion.identity);
        fireballPCButtonClone.gameObject.transform.localScale = new Vector3(0.03f, 0.06f, 1.0f);
        fireballPCButtonClone.SetActive(false);

        // The map clones are not deactivated here, so both stay active until the first OnGUI pass
        // sets them.
        mapXboxButtonClone = (GameObject)Instantiate(mapButton, new Vector3(0.06f, 0.72f, -1), Quaternion.identity);
        mapXboxButtonClone.gameObject.transform.localScale = new Vector3(0.035f, 0.055f, 1.0f);

        mapPCButtonClone = (GameObject)Instantiate(mapPCButton, new Vector3(0.06f, 0.72f, -1), Quaternion.identity);
        mapPCButtonClone.gameObject.transform.localScale = new Vector3(0.03f, 0.06f, 1.0f);
    }


    void OnGUI()
    {
        // Depth 0 draws this GUI in front of GUI code that draws at a higher depth.
        GUI.depth = 0;

        if (!playerScript.GameOver)
        {
            //Compute a scale matrix based upon the current resolution.
            //Set the GUI matrix so everything is automagically scaled.
            scale.x = (float)Screen.width / originalWidth;
            // For example, a 1280x800 screen gives a scale of (2, 2, 1), so the 212-wide frame
            // drawn below covers 424 pixels.
            scale.y = (float)Screen.height / originalHeight;
            scale.z = 1;

            // Turned on again on every pass because the game-over branch hides it.
            mapHUDIcon.SetActive(true);


            // The text is rebuilt from shootFuel on every pass, so it follows the fuel with no
            // separate event.
            fireballCounter.guiText.text = playerScript.shootFuel.ToString();
            if (fireballCounter.active == false)
            {
                fireballCounter.active = true;
            }

            if (!healthBarBackground.active)
            {
                healthBarBackground.active = true;
            }
            if (fireballIcon.guiTexture.enabled == false)
            {
                fireballIcon.guiTexture.enabled = true;
            }

            if (shardCounter.active == false)
            {
                shardCounter.active = true;
            }

            if (shardIcon.active == false)
            {
                shardIcon.active = true;
            }

            if (glassText.active == false)
            {
                glassText.active = true;
            }

            if (mapIngameFound)
            {
                if (playerScript.keyboardInput == false)
                {
                    mapXboxButtonClone.SetActive(true);
                    mapPCButtonClone.SetActive(false);
                }
                    
                else
                {
                    mapPCButtonClone.SetActive(true);
                    mapXboxButtonClone.SetActive(false);
                }
            }
            else
            {
                mapXboxButtonClone.SetActive(false);
                mapPCButtonClone.SetActive(false);
            }


            if (playerScript.keyboardInput == false)
            {
                fireballXboxButtonClone.SetActive(true);
                fireballPCButtonClone.SetActive(false);
            }
            else
            {
                fireballPCButtonClone.SetActive(true);
                fireballXboxButtonClone.SetActive(false);
            }

            // If the player has more than 15 health use the high health bar.
            if (playerScript.healthCur > 15)
            {
                GUI.skin = healthBarSkinHigh;

                audioPlayed = false;
                // Called on every healthy pass, so the warning stops as soon as health goes above
                // 15.
                lowHealthAudio.Stop();
                playerScript.flameParticleSystem.emissionRate = flameOriginalRate;
            }

            //Otherwise use the low health bar.
            else
            {
                GUI.skin = healthBarSkinLow;

                // Integer division, so an original rate of 20 becomes 6.
                playerScript.flameParticleSystem.emissionRate = flameOriginalRate / 3;
                // If the player is dead or the game is paused, the sound stops and the latch
                // clears, so the sound plays again when that state ends and health is still low.
                if (audioPlayed == false && playerScript.bIsDead == false && pauseMenuScript.paused == false)
                {
                    audioPlayed = true;
                    lowHealthAudio.Play();
                }
                else if (playerScript.bIsDead == true || pauseMenuScript.paused == true)
                {
                    lowHealthAudio.Stop();
                    audioPlayed = false;
                }
            }

            
            //Set the GUI matrix to the scaled matrix.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
            // The rect is in 640x400 units and the matrix set just above maps it to the screen.
            GUI.DrawTexture(new Rect(205.5f, 26, 212, 30), healthFrame);
        }
        else
        {
            
            // No matrix or texture is drawn here, so the health frame disappears along with the
            // hidden parts.
            fireballCounter.active = false;
            glassText.active = false;
            fireballIcon.guiTexture.enabled = false;
            healthBarBackground.active = false;
            shardIcon.active = false;
            shardCounter.active = false;
            fireballXboxButtonClone.SetActive(false);
            fireballPCButtonClone.SetActive(false);
            // Cleared so that the next time play resumes, this flag starts again from false.
            fireballUIAnimationPlayed = false;
            
            mapXboxButtonClone.SetActive(false);
            mapPCButtonClone.SetActive(false);
            mapHUDIcon.SetActive(false);
        }
    }
}
