/*
 * When a bullet clone hits the hive, this plays the hive's animation and drops a wax object one
 * unit below it with a random sideways push.
 */
using UnityEngine;

[System.Serializable]
public class BeesHive : MonoBehaviour {
	
	public GameObject beesWax;
	private GameObject player;
	private Player playerScript;
	
	public void Start()  {
		player = GameObject.FindGameObjectWithTag("Player");
		playerScript = (Player) player.GetComponent("Player");
	}
	
	public void OnCollisionEnter(Collision hit) {
		
		if (hit.gameObject.name == "Bullet(Clone)") {
			
			// Play animation
			animation.Play();
			
			// Throw wax drop
			GameObject waxClone = (GameObject)Instantiate(beesWax, new Vector3(transform.position.x,transform.position.y-1,transform.position.z), Quaternion.identity);
			
			//Wax Fly
			int sideSpeed = Random.Range(-3,3);
			// Integer Random.Range excludes its maximum, so the sideways speed is one of -3 to 2.
			Vector3 waxVelocity = waxClone.rigidbody.velocity;
			waxVelocity.x = sideSpeed;
			waxClone.rigidbody.velocity = waxVelocity;
				
		}
	}
}
