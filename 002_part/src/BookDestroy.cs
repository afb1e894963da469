/*
 * When a collider named Bullet(Clone) hits this object, a fire prefab and the beesWax prefab are
 * spawned at its position; the book itself is not destroyed here.
 */
using UnityEngine;

[System.Serializable]
public class BookDestroy : MonoBehaviour{
    public GameObject fire;
    public GameObject beesWax;

    GameObject player;
    Player playerScript;
    bool burning;

    public virtual void Start (){
        player = GameObject.FindGameObjectWithTag("Player");
        playerScript = (Player)player.GetComponent("Player");
    }

    public virtual void OnCollisionEnter ( Collision hit  ){
        if(hit.gameObject.name == "Bullet(Clone)"){
            Instantiate(fire, transform.position, Quaternion.identity);
            Instantiate(beesWax, transform.position, Quaternion.identity);
        }
    }
    
    public virtual void Main (){}
}
