/*
 * Deals TNT blast damage. When the player object, or any object tagged "Balloon", enters the
 * trigger, damageAmount is passed to the player's DamageAmount with false. The dealtDamage flag is
 * set and cleared within that same call.
 */
using UnityEngine;

[System.Serializable]
public class TNTDamageJS : MonoBehaviour {
	public int damageAmount = 0;
	private bool dealtDamage = false;
	private GameObject player;
	private Player playerScript;
	
	public virtual void Start() {
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}
	
	///Used to create the blast damage from TNT
	public virtual void OnTriggerEnter(  Collider hit  ) {
		if ((hit.gameObject == player) || (hit.gameObject.tag == "Balloon"))
		{ 
			if (!dealtDamage) {
				dealtDamage = true;
				playerScript.DamageAmount(damageAmount, false);
				dealtDamage = false;
			}
		}
	}
}
