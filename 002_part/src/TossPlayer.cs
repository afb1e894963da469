/*
 * When the player enters, marks it poisoned and applies damageAmount once per entry.
 */
using UnityEngine;

public class TossPlayer : MonoBehaviour {

    public int damageAmount = 0;
    private GameObject player;
    private Player playerScript;

    void Start()
    {
        player = GameObject.Find("Player");
        playerScript = player.GetComponent("Player") as Player;
    }

	void OnTriggerEnter (Collider hit) {
	    if(hit.name == "Player")
        {
            playerScript.poisoned = true;
            playerScript.DamageAmount(damageAmount,false);
        }

         
	}
}
