/*
 * Fires projectiles upward from this object while its activateObject flag is set and the player is
 * within fireRange, at most once per fireRate seconds. Shoot spawns a bullet above the cannon with
 * a random rotation and gives it a mostly upward velocity. activateYes and activateNo switch the
 * flag together with the Light child's light and particles.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cannon : MonoBehaviour{
    public float fireRate = 1;
    public float fireRange = 5;
    public float firingAngle = 5;
    public bool arc = true;
    public float bulletSpeed = 8;
    public GameObject bullet;

    public bool objectLit = true;
    public float creatDistance = 0.75f;

    bool fireAgain = true;
    GameObject player;
    bool hasShot;
    float originalfireRate;

    activateObject activateScript;
    Transform lightTrigger;
    Transform lightOn;
    float distance;
    
    public virtual void Start (){
        player = GameObject.Find("Player");
        activateScript = (activateObject)transform.GetComponent(typeof(activateObject));
        originalfireRate = fireRate;
        lightTrigger = transform.FindChild("Cannon Trigger");
        lightOn = transform.FindChild("Light");
        // With objectLit false, the child named Cannon Trigger is deactivated.
        if(objectLit == false){lightTrigger.active = false;}
    }

    public virtual void Update (){
        distance = Vector3.Distance(transform.position, player.transform.position);

        // fireAgain stays false for fireRate seconds after each shot, so Update cannot start a
        // second Shoot during the wait.
        if(activateScript.activate == true && fireAgain == true && distance <= fireRange){
            StartCoroutine(Shoot());
        }
    }
    
    public virtual IEnumerator Shoot (){
        fireAgain = false;
        GameObject shot = (GameObject)Instantiate(bullet, new Vector3(transform.position.x, transform.position.y + creatDistance, transform.position.z), Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)));
        if(arc == true){
            // The direction runs from the cannon toward a point 13, 14 or 15 units up (integer
            // Random.Range excludes the max), with a random x offset within ±firingAngle. Speed is
            // bulletSpeed plus an integer from -2 to 1, so with the defaults it is 6 to 9.
            shot.rigidbody.velocity = (new Vector3(transform.position.x + Random.Range(-firingAngle, firingAngle), transform.position.y + Random.Range(13, 16), transform.position.z) - transform.position).normalized * (bulletSpeed + Random.Range(-2, 2));
        } else{
            // Without arc, the x offset is exactly firingAngle, so shots lean the same way every
            // time.
            shot.rigidbody.velocity = (new Vector3(transform.position.x + firingAngle, transform.position.y + Random.Range(13, 16), transform.position.z) - transform.position).normalized * (bulletSpeed + Random.Range(-2, 2));
        } if(audio != null){audio.Play();}
        yield return new WaitForSeconds(fireRate);
        fireAgain = true;
    }
    
    public virtual void activateYes (){
        activateScript.activate = true;
        lightOn.light.enabled = true;
        lightOn.particleSystem.Play();
    }
    
    public virtual void activateNo (){
        activateScript.activate = false;
        lightOn.light.enabled = false;
        lightOn.particleSystem.Stop();
    }

    public virtual void Main (){}
}
