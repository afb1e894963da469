/*
 * Caches the player's Player component and checks objects entering or leaving its trigger for the
 * Balloon tag.
 */
using UnityEngine;

[System.Serializable]
public class BalloonDocked : MonoBehaviour {
	
	private GameObject player;
	private Player playerScript;
	
	public virtual void Start(){
		player = GameObject.Find ("Player");  
		playerScript = (Player)player.GetComponent("Player");
		
	}
	
	public virtual void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == "Balloon"){
		}
		
}

		public virtual void OnTriggerExit (Collider other){
		if (other.gameObject.tag == "Balloon"){
		}
	}
	
}
