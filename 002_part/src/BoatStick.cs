/*
 * Lets the player ride and drive a boat. A trigger on a child of the boat parents the player to it
 * and locks movement. While the player is inside and holds Burn, each physics step adds speed to
 * the parent's BoatMove and turns on smoke, fire, paddle spray, a looping animation and engine
 * audio. Releasing Burn zeroes those effects, and pressing Jump then re-enables the character
 * controller and lifts the player 0.25 units. Start must run before any trigger or physics
 * callback, since those use the player, Player script and controller it caches.
 */
using UnityEngine;

[System.Serializable]
public class BoatStick : MonoBehaviour{

    public GameObject smoke;
    public GameObject fire;
    public GameObject paddleWaterL;
    public GameObject paddleWaterR;
    public AudioSource boatEngineSound;
    /// <summary>
    /// Set by OnTriggerEnter and cleared by OnTriggerExit or by the player's death; it gates both
    /// driving and the Jump release.
    /// </summary>
    bool playerEnterTrigger;
    GameObject player;
    bool goForward = true;
    
    Player playerScript;

    Transform boat;
    BoatMove boatScript;

    CharacterController charControl;

    public virtual void Start (){
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");

        // The stick is a child of the boat, so the boat's BoatMove is read from the parent
        // transform.
        boat = transform.parent;
        boatScript = (BoatMove)boat.GetComponent("BoatMove");

        charControl = (CharacterController)player.GetComponent(typeof(CharacterController));
    }
    
    public virtual void FixedUpdate (){
        if(Input.GetButton("Burn") && playerEnterTrigger == true && goForward == true){
            // This runs every fixed step while Burn is held, so speed grows by 0.5 per step with
            // no cap here; at 50 steps per second, one second of holding adds 25.
            boatFoward();
            
            smoke.particleSystem.emissionRate = 50;
            fire.particleSystem.emissionRate = 15;

            // Paddle effects and the parent animation are optional: both paddle objects must be
            // set, or neither is touched.
            if(paddleWaterL != null && paddleWaterR != null){
                paddleWaterL.particleSystem.emissionRate = 100;
                paddleWaterR.particleSystem.emissionRate = 100;

                transform.parent.animation.wrapMode = WrapMode.Loop;
                transform.parent.animation.Play();
            }

            if(!audio.isPlaying){ audio.Play(); }
            audio.loop = true;
        } else{
            audio.loop = false;
            
            smoke.particleSystem.emissionRate = 0;
            fire.particleSystem.emissionRate = 0;

            if(paddleWaterL != null && paddleWaterR != null){
                paddleWaterL.particleSystem.emissionRate = 0;
                paddleWaterR.particleSystem.emissionRate = 0;

                transform.parent.animation.wrapMode = WrapMode.Once;
            }

            // Jump is only checked while Burn is not held; it frees the player without
            // unparenting, which OnTriggerExit does later.
            if(Input.GetButtonDown("Jump") && playerEnterTrigger == true){
                charControl.enabled = true;
                playerScript.CantMove = false;
                
                float liftedY = player.transform.position.y + 0.25f;
                Vector3 tempPos = player.transform.position;
                tempPos.y = liftedY;
                player.transform.position = tempPos;
            }
        }
        
        // Once the flag is cleared here, OnTriggerExit skips its reset, because it requires the
        // flag to be true.
        if(playerScript.bIsDead == true){playerEnterTrigger = false;}
    }
    
    public virtual void OnTriggerEnter ( Collider other  ){
        if(other.gameObject.name == "Player" && playerEnterTrigger == false){
            playerEnterTrigger = true;
            // Parenting the player to the stick carries the player along with the boat while the
            // controller is disabled.
            other.transform.parent = transform;
            
            playerScript.FOV_Max = true;
            playerScript.CantMove = true;
            charControl.enabled = false;
        }
    }
    
    public virtual void OnTriggerExit ( Collider other  ){
        if(other.gameObject.name == "Player" && playerEnterTrigger == true){
            playerEnterTrigger = false;
            other.transform.parent = null;
            
            playerScript.FOV_Max = false;
            charControl.enabled = true;
            playerScript.CantMove = false;
        }
    }

    public virtual void boatFoward (){
        goForward = false;
        boatScript.velocity.x = boatScript.velocity.x + .5f;
        goForward = true;
    }
    
    public virtual void Main (){}
}
