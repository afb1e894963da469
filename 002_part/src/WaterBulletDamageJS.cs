/*
 * On collision, damages the player by damageAmount and disables any bullet that hits this object.
 */
using UnityEngine;

public class WaterBulletDamageJS : MonoBehaviour {
	

	public int damageAmount = 0;
	private bool dealtDamage = false;
	
	private GameObject player;
	private Player playerScript;
	
	void Start(){
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	void OnCollisionEnter(Collision other) {
		//does damage if hits player
	    if (other.gameObject.tag == "Player" && dealtDamage == false)
        {
            dealtDamage = true;
            playerScript.DamageAmount(damageAmount, false);
            dealtDamage = false;
        }

		//destroy bullet
		if(other.gameObject.name == "Bullet(Clone)")
        {
			// The bullet is not destroyed here: its particles stop, its collider switches off and
			// its light range drops to zero.
			other.gameObject.particleSystem.Stop();
			other.gameObject.collider.enabled = false;
			other.gameObject.light.range = 0;
		}
	}
}
