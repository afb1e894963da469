/*
 * Turns a trigger into a two-sided ship cannon station. Entering locks player movement and candle
 * fire and shows a button hint for hintDisplay seconds; leaving restores them. While the player is
 * on, Update reads horizontal input to pick the left or right barrel and show its aim marker,
 * vertical input to step the elevation, and Shoot to fire from the chosen side. Elevation is
 * stored in the y of bulletSpeedL and bulletSpeedR, which become the shot velocity, and the angle
 * markers rotate 2 degrees per step to match. Short coroutines guarded by the hasShot and
 * angleTimer flags rate-limit firing and aiming.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CannonFire : MonoBehaviour{
    
    public GameObject bullet;
    public Vector2   bulletSpeedL;
    public Vector2   bulletSpeedR;
    public float fireRate = 1;
    public float hintDisplay = 5;

    public Texture keyboardButton;
    public Texture xboxButton;
    public Texture PS4Button;

    /// <summary>
    /// Hint texture used when the player is not on keyboard; Start sets it to xboxButton.
    /// </summary>
    Texture button;

    Transform hint;
    Transform CannonLeft;
    Transform CannonRight;
    Transform CannonAngleL;
    Transform CannonAngleR;

    bool playerOn;
    bool hasShot;
    bool angleTimer;

    GameObject player;
    Player playerScript;
    /// <summary>
    /// 1 means the right side was last chosen and 0 the left; the default of 0 makes the left
    /// barrel fire if Shoot is pressed before any direction.
    /// </summary>
    int lastInput;

    public virtual void Start (){
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
        hint = transform.FindChild("Hint 3D");
        CannonLeft = transform.parent.FindChild("Cannon Left");
        CannonRight = transform.parent.FindChild("Cannon Right");
        CannonAngleL = transform.FindChild("Cannon Angle L");
        CannonAngleR = transform.FindChild("Cannon Angle R");
        hint.transform.active = false;
        CannonAngleL.transform.active = false;
        CannonAngleR.transform.active = false;

        button = xboxButton;
    }

    /// <summary>
    /// The hint is hidden after hintDisplay seconds even if the player is still on the cannon.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter ( Collider hit  ){
        if(hit.name == "Player"){
            playerOn = true;
            playerScript.CantMove = true;
            playerScript.candleFire = false;
            hint.transform.active = true;

            if(playerScript.keyboardInput == true){hint.renderer.material.mainTexture = keyboardButton;}
            if(playerScript.keyboardInput == false){hint.renderer.material.mainTexture = button;}

            yield return new WaitForSeconds(hintDisplay);

            hint.transform.active = false;
        }
    }

    public virtual void OnTriggerExit ( Collider hit  ){
        if(hit.name == "Player"){
            playerOn = false;
            playerScript.CantMove = false;
            playerScript.candleFire = true;
            hint.transform.active = false;
            CannonAngleL.transform.active = false;
            CannonAngleR.transform.active = false;
        }
    }
    
    public virtual void Update (){
        // Dpad Hor must be exactly ±1, and the stick must pass 0.8 either way; right is tested
        // first, so holding both directions picks right.
        if(playerOn == true && (
            Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1 || Input.GetAxis("Horizontal") > .8)){
                lastInput = 1;

                CannonAngleL.transform.active = false;
                CannonAngleR.transform.active = true;
        }
        else if(playerOn == true && (
        Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1 || Input.GetAxis("Horizontal") < -.8 )){
                lastInput = 0;

                CannonAngleL.transform.active = true;
                CannonAngleR.transform.active = false;
        }
        // Elevation input is read only while the player is on. Vertical below -0.4 raises, and
        // above 0.4 lowers.
        if(playerOn == true && ( Input.GetButton("Move Up") || Input.GetAxis("Vertical") < -.4)){
            StartCoroutine(cannonRaise());
        } else if(playerOn == true && ( Input.GetButton("Move Down") || Input.GetAxis("Vertical") > .4)){
            StartCoroutine(cannonLower());
        }
        // Shoot fires toward the side held now or, when no side is held, toward lastInput; a held
        // left has already set lastInput to 0 above, so the right test fails.
        if(playerOn == true &&
            (Input.GetButton("Shoot") || Input.GetAxis("Shoot") >= .4) && (Input.GetButton("Move Right") || Input.GetAxis("Dpad Hor") == 1 || Input.GetAxis("Horizontal") > .8 || lastInput == 1) ){
                StartCoroutine(ShootCannonRight());
        } 
        else if(playerOn == true &&
            (Input.GetButton("Shoot") || Input.GetAxis("Shoot") >= .4) && (Input.GetButton("Move Left") || Input.GetAxis("Dpad Hor") == -1 || Input.GetAxis("Horizontal") < -.8 || lastInput == 0) ){
                StartCoroutine(ShootCannonLeft());
        }
    }
    
    public virtual IEnumerator ShootCannonRight (){
        // Update starts this coroutine every frame Shoot is held, and calls made during the
        // fireRate wait find hasShot set and end at once. Both sides share hasShot, so one
        // cooldown covers both barrels.
        if(!hasShot){
            GameObject shot = (GameObject)Instantiate(bullet, new Vector3(CannonRight.transform.position.x + .5f, CannonRight.transform.position.y + .5f, CannonRight.transform.position.z), transform.rotation);
            CannonRight.particleSystem.Play();
            // The Vector2 converts to a Vector3 with z of 0, so the shot flies in the x–y plane.
            shot.rigidbody.velocity = bulletSpeedR;
            hasShot = true;
            audio.pitch = Random.Range(0.6f, 1);
            audio.Play();
            yield return new WaitForSeconds(fireRate);
            hasShot = false;
        }
    }

    public virtual IEnumerator ShootCannonLeft (){
        if(!hasShot){
            GameObject shot = (GameObject)Instantiate(bullet, new Vector3(CannonLeft.transform.position.x - .5f, CannonLeft.transform.position.y + .5f, CannonLeft.transform.position.z), transform.rotation);
            CannonLeft.particleSystem.Play();
            shot.rigidbody.velocity = bulletSpeedL;
            hasShot = true;
            audio.pitch = Random.Range(0.6f, 1);
            audio.Play();
            yield return new WaitForSeconds(fireRate);
            hasShot = false;
        }
    }
    
    public virtual IEnumerator cannonRaise (){
        // Raising is allowed while y is at most 11 and lowering while it is at least 7, so an
        // integer y stays between 6 and 12. Only the left y is checked, and the right y moves in
        // step with it.
        if(bulletSpeedL.y <= 11 && !angleTimer){
            angleTimer = true; 
            bulletSpeedL.y = bulletSpeedL.y + 1;
            bulletSpeedR.y = bulletSpeedR.y + 1;
            
            // The left and right markers turn by mirrored amounts (left z −2, right z +2 when
            // raising); going through eulerAngles keeps their x and y.
            Quaternion tempRotL = CannonAngleL.rotation;
            Vector3 tempEulerL = tempRotL.eulerAngles;
            tempEulerL.z = tempEulerL.z - 2;
            tempRotL.eulerAngles = tempEulerL;
            CannonAngleL.rotation = tempRotL;
            Quaternion tempRotR = CannonAngleR.rotation;
            Vector3 tempEulerR = tempRotR.eulerAngles;
            tempEulerR.z = tempEulerR.z + 2;
            tempRotR.eulerAngles = tempEulerR;
            CannonAngleR.rotation = tempRotR;
            CannonAngleL.audio.Play();
            CannonAngleR.audio.Play();
            // angleTimer blocks further steps for 0.15 seconds, so holding the input steps about
            // 6–7 times per second.
            yield return new WaitForSeconds(.15f);
            angleTimer = false;
        }
        
    }
    
    public virtual IEnumerator cannonLower (){
        if(bulletSpeedL.y >= 7 && !angleTimer){
            angleTimer = true; 
            bulletSpeedL.y = bulletSpeedL.y - 1;
            bulletSpeedR.y = bulletSpeedR.y - 1;
            Quaternion tempRotL = CannonAngleL.rotation;
            Vector3 tempEulerL = tempRotL.eulerAngles;
            tempEulerL.z = tempEulerL.z + 2;
            tempRotL.eulerAngles = tempEulerL;
            CannonAngleL.rotation = tempRotL;
            Quaternion tempRotR = CannonAngleR.rotation;
            Vector3 tempEulerR = tempRotR.eulerAngles;
            tempEulerR.z = tempEulerR.z - 2;
            tempRotR.eulerAngles = tempEulerR;
            CannonAngleR.rotation = tempRotR;
            CannonAngleL.audio.Play();
            CannonAngleR.audio.Play();
            yield return new WaitForSeconds(.15f);
            angleTimer = false;
        }
    }
    
    public virtual void Main (){}
}
