/*
 * Burnable grass. The player triggers it after delay unless bulletOnly is set, and a bullet
 * triggers it at once. It then plays its animation, spawns fire, and one second later may drop
 * beeswax before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class GrassBurn : MonoBehaviour {
	
	public GameObject fire;
	public float delay = .25f;
	public bool bulletOnly = false;
	public GameObject beesWax;
	bool oneFire;
	
	GameObject player;
	Player playerScript;
	
	GameObject fireClone;
	
	void Start () {
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}
	
	IEnumerator OnTriggerEnter (Collider hit) {
		if(hit.gameObject.name == "Player" && bulletOnly == false && oneFire == false){
			// oneFire blocks further triggers during the waits, before the object is destroyed.
			oneFire = true;
			yield return new WaitForSeconds(delay);
			if(animation) animation.Play();
			fireClone = (GameObject)Instantiate(fire, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			// Range(0,3) gives 0, 1 or 2, and only 2 passes the test, so beeswax drops one time in
			// three.
			int spawnRanNum = Random.Range(0,3);
            if(beesWax && spawnRanNum > 1) Instantiate(beesWax, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		else if(hit.gameObject.name == "Bullet(Clone)" && oneFire == false){
			oneFire = true;
			if(animation) animation.Play();
			fireClone = (GameObject)Instantiate(fire, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(1);
			int spawnRanNum = Random.Range(0,3);
            if(beesWax && spawnRanNum > 1) Instantiate(beesWax, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
