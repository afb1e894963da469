/*
 * Gives a spawner Health hits from colliders named Bullet(Clone). Each hit plays the animation and
 * spawns fire, and when Health runs out, debris spawns and the parent object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class BookSpawnerDestroy : MonoBehaviour{

    public int Health = 5;
    public GameObject fire;
    public GameObject debris;

    GameObject player;
    Player playerScript;
    bool burning;

    public virtual void Start (){
        player = GameObject.FindGameObjectWithTag("Player");
        playerScript = (Player)player.GetComponent("Player");
    }

    public virtual void OnCollisionEnter ( Collision hit  ){
        if(hit.gameObject.name == "Bullet(Clone)"){
            transform.animation.Play();

            Health--;
            Instantiate(fire, transform.position, Quaternion.identity);

            // With the default of 5, the fifth hit destroys it; because the test is <=, a starting
            // value of 0 dies on the first hit.
            if(Health <= 0){
                Instantiate(debris, transform.position, Quaternion.identity);

                Destroy(transform.parent.gameObject);
            }

        }

    }
    
    public virtual void Main (){}

}
