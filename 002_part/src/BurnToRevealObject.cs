/*
 * Fades this object's material in while the player is burning within activateRange, and fades it
 * out otherwise, with optional particle emission following the same state. Each frame, Update
 * measures the distance and then calls showObject or hideObject, which ease alpha toward 1 or 0.
 */
using UnityEngine;

[System.Serializable]
public class BurnToRevealObject : MonoBehaviour{

    public float activateRange = 20;
    GameObject player;
    Player playerScript;
    bool playerInTrigger;
    float currentPlayerRange;

    public virtual void Start (){
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");
        
        if(transform.particleSystem){
            transform.particleSystem.enableEmission = false;
        }
    }
    
    public virtual void Update (){
        currentPlayerRange = Vector3.Distance(transform.position, player.transform.position);

        if(playerInTrigger == true && transform.particleSystem){
            transform.particleSystem.enableEmission = true;
        }

        // The burning case takes priority. While fading out, particles stay on if the player is
        // inside the trigger.
        if(playerScript.bIsBurning == true && currentPlayerRange < activateRange){
            showObject();

            if(transform.particleSystem){
                transform.particleSystem.Play();
                transform.particleSystem.enableEmission = true;
            }

        } else if(transform.renderer.material.color.a > 0){
            hideObject();
            if(transform.particleSystem && playerInTrigger == false){
                transform.particleSystem.enableEmission = false;
            }
        }
    }
    
    public virtual void OnTriggerEnter ( Collider hit  ){
        if(hit.name == "Player"){
            playerInTrigger = true;
        }
    }
    
    public virtual void OnTriggerExit ( Collider hit  ){
        if(hit.name == "Player"){
            playerInTrigger = false;
        }
    }
    
    public virtual void showObject (){
        float alpha;
        // Lerp with t = 8 * deltaTime closes a fixed share of the remaining gap each frame. At 60
        // fps t is about 0.133, so alpha goes from 0 to about 0.13 and then about 0.25; at frame
        // times of 0.125 s or more, t clamps to 1 and the fade completes at once.
        alpha = Mathf.Lerp(transform.renderer.material.color.a, 1, (8) * (Time.deltaTime));
        Color tempColor;
        tempColor = transform.renderer.material.color;
        tempColor.a = alpha;
        transform.renderer.material.color = tempColor;
    }
    
    public virtual void hideObject (){
        float alpha;
        // Uses the same easing as showObject, toward 0, so the fade-out branch keeps running until
        // alpha is no longer above 0.
        alpha = Mathf.Lerp(transform.renderer.material.color.a, 0, (8) * (Time.deltaTime));
        Color tempColor;
        tempColor = transform.renderer.material.color;
        tempColor.a = alpha;
        transform.renderer.material.color = tempColor;
    }
    
    public virtual void Main (){}
}
