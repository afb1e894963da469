/*
 * Runs a torch trigger that controls a pair of temple doors. While the player stands inside,
 * OnTriggerStay shows a 3D button hint until the torch is lit. Holding "Burn" then lights it once:
 * it clears the messages, slams the doors shut and sets shotAbility and the player's candleFire.
 * After that, holding "Shoot" opens the doors, and the doors also open if the player is dead.
 * soundplayed is the latch that marks the torch as lit, and OnTriggerExit removes the hint and
 * every spawned GUI clone.
 */
using UnityEngine;

public class TorchMagicLight : MonoBehaviour {

    public ParticleSystem TorchParticle;
    public ParticleSystem BurstParticle;
    public ParticleSystem SmokeParticle;

    public string messageText1;
    public string messageText2;
    public string messageText3;
    public string messageText4;
    public GUIText message1;
    public GUIText message2;
    public GUITexture Controls1;
    public GUITexture Controls2;
    public GUITexture Controls3;
    public GUITexture Controls4;
    public Texture keyboardButton;
    public Texture xboxButton;
    GUIText Clone1;
    GUIText Clone2;
    GUIText Clone3;
    GUITexture Clone4;
    GUITexture Clone5;
    GUIText Clone6;
    GUITexture Clone7;
    GUITexture Clone8;
    private Transform hint;
    public GUITexture hintBackground;
    GUITexture hintClone;

    public GameObject templeDoorLeft;
    public GameObject templeDoorRight;
    public bool doorsOpen = false;

    public AudioClip DoorOpen;
    public AudioClip DoorClose;
    public Light lightOn;
    public AudioClip TorchStart;
    public AudioClip TorchUI;
    public AudioClip activateSound;
    public AudioSource TorchBurn;
    public bool soundplayed = false;
    public bool UIsoundplayed = false;
    private GameObject player;
    private Player playerScript;
    public bool shotAbility = false;

    void Start()
    {
        // Needs a child named "Hint 3D" and a scene object named "Player" with a Player component,
        // or the dereferences below fail.
        hint = transform.FindChild("Hint 3D");
        hint.renderer.enabled = false;
        soundplayed = false;
        UIsoundplayed = false;
        player = GameObject.Find("Player");
        playerScript = player.GetComponent("Player") as Player;

    }
    void OnTriggerStay(Collider hit) {
        //Tip
        if(hit.name == "Player" && Clone1 == null && soundplayed == false){
            hint.renderer.enabled = true;
            if(playerScript.keyboardInput)
                hint.renderer.material.mainTexture = keyboardButton;
            if(playerScript.keyboardInput == false)
                hint.renderer.material.mainTexture = xboxButton;
        }
        //Step2
        else if(hit.tag == "Player" && Clone1 == null && shotAbility && templeDoorLeft != null && templeDoorRight != null)
        {
                // Reached only when the tip branch fails. For the player with no messages, that
                // means soundplayed is already true, so the messages appear after lighting. A
                // non-null Clone1 stops them from spawning again on each call.
                Clone1 = (GUIText)Instantiate(message1);//text box
                Clone1.text = messageText3;

                Clone2 = (GUIText)Instantiate(message2);//text box
                Clone2.text = messageText4;

                // Only the control graphic that matches the input mode is spawned, at a fixed GUI
                // viewport position.
                if(Controls1 != null && playerScript.keyboardInput == false)
                    Clone4 = (GUITexture)Instantiate(Controls1, new Vector3(0.4725f, 0.16f, 1.75f), Quaternion.identity);
                if(Controls2 != null && playerScript.keyboardInput)
                    Clone5 = (GUITexture)Instantiate(Controls2, new Vector3(0.4725f, 0.16f, 1.75f), Quaternion.identity);

                if(hintBackground != null)
                {
                    hintClone = (GUITexture)Instantiate(hintBackground);
                    hintClone.transform.localScale = new Vector3(0.35f, 0.15f, 1);//only for holding buttons!!!
                }

                SmokeParticle.Play();
        }

        if(hit.tag == "Player" && !Input.GetButton("Burn") && soundplayed == false)
        {
            SmokeParticle.Play();
        }

        //Step1
        if(hit.tag == "Player" && Input.GetButton("Burn") && soundplayed == false)
        {
            // Runs once, because setting soundplayed below blocks this branch, the tip and the
            // smoke branch on later calls.
            hint.renderer.enabled = false;
            Destroy(Clone1);
            Destroy(Clone2);
            Destroy(Clone7);
            Destroy(Clone8);
            Destroy(hintClone);
            BurstParticle.Play();
            TorchParticle.Play();
            SmokeParticle.Play();
            TorchBurn.Play();
            // The light grows by 2 units a single time, so a range of 3 becomes 5.
            lightOn.range += 2.0f;
            soundplayed = true;
            AudioSource.PlayClipAtPoint(TorchStart, new Vector3(0,0,0), .3f);
            AudioSource.PlayClipAtPoint(activateSound, new Vector3(0,0,0), .4f);
            shotAbility = true;
            playerScript.candleFire = true;

            if(templeDoorLeft != null && templeDoorRight != null)
            {
                hint.renderer.enabled = false;//shuts off tip
                templeDoorLeft.animation.Play("in-slam-shut");
                templeDoorRight.animation.Play("out-slam-shut");
                AudioSource.PlayClipAtPoint(DoorClose, new Vector3(0,0,0),.5f);
            }
        }

        if(UIsoundplayed == false)
            UIsoundplayed = true;

        //Step3
        if(Input.GetButton("Shoot") && shotAbility && doorsOpen == false && templeDoorLeft != null && templeDoorRight != null)
        {
            //if have candle
            hint.renderer.enabled = false;//shuts off tip
            // doorsOpen makes this happen once, so holding Shoot does not restart the animation.
            templeDoorLeft.animation.Play("in-open-slowly");
            templeDoorRight.animation.Play("out-open-slowly");
            AudioSource.PlayClipAtPoint(DoorOpen, new Vector3(0,0,0),.5f);
            doorsOpen = true;
        }
        // A dead player reopens the doors silently, but only while something is inside this
        // trigger.
        if(playerScript.bIsDead && doorsOpen == false && templeDoorLeft != null && templeDoorRight != null)
        {
            templeDoorLeft.animation.Play("in-open-slowly");
            templeDoorRight.animation.Play("out-open-slowly");
            doorsOpen = true;
        }
	}


    /// <summary>
    /// Fires for any collider that leaves, not only the player.
    /// </summary>
    void OnTriggerExit()
    {
        hint.renderer.enabled = false;
        Destroy(Clone1);
        Destroy(Clone2);
        Destroy(Clone3);
        Destroy(Clone4);
        Destroy(Clone5);
        Destroy(Clone6);
        Destroy(Clone7);
        Destroy(Clone8);
        Destroy(hintClone);
    }
}
