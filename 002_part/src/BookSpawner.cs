/*
 * Throws books toward the player while the player stays in this trigger. Each throw plays
 * particles and a randomly pitched sound, waits 0.25 seconds, spawns a book and sends it
 * horizontally toward the player's side, then waits spawnTimer seconds before another throw can
 * start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BookSpawner : MonoBehaviour{
    public GameObject book;
    public float Speed = 4;

    public float spawnTimer = 1;
    public float timerVariance = 1;
    GameObject player;
    Player playerScript;
    float playerRange;

    /// <summary>
    /// The spawn flag keeps OnTriggerStay, which fires every physics step, from starting
    /// overlapping coroutines.
    /// </summary>
    bool spawn = true;
    Transform books;

    public virtual void Start (){
        player = GameObject.Find("Player");
        playerScript = (Player)player.GetComponent("Player");

        books = transform.Find("Book");
    }
    
    public virtual void OnTriggerStay ( Collider hit  ){
        if(hit.gameObject.name == "Player" && spawn == true){
            StartCoroutine(createbook());
        }
    }
    
    public virtual IEnumerator createbook (){
        spawn = false;

        transform.particleSystem.Play();

        audio.pitch = Random.Range(0.6f, 1.3f);
        audio.Play();

        yield return new WaitForSeconds(0.25f);

        GameObject bookClone = (GameObject)Instantiate(book, transform.position, book.transform.rotation);
        // The new book ignores collisions with the child named Book so that it can leave the
        // spawner.
        Physics.IgnoreCollision(bookClone.GetComponent<Collider>(), books.GetComponent<Collider>());
        // If the player's x equals the spawner's x, neither branch runs and the book keeps the
        // prefab's velocity.
        if((player.transform.position.x) > transform.position.x){
            Vector3 tempVelocity = bookClone.rigidbody.velocity;
            tempVelocity.x = Speed;
            bookClone.rigidbody.velocity = tempVelocity;
        } if((player.transform.position.x) < transform.position.x){
            Vector3 tempVelocity = bookClone.rigidbody.velocity;
            tempVelocity.x = -Speed;
            bookClone.rigidbody.velocity = tempVelocity;

        }

        yield return new WaitForSeconds(spawnTimer);

        spawn = true;
    }
    
    public virtual void Main (){}
}
