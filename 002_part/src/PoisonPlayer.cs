/*
 * A collider named Player takes damageAmount once on each entry and is marked poisoned while it
 * stays inside. The poison stays on for poisonTimer seconds after the player leaves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PoisonPlayer : MonoBehaviour
{
	public float damageAmount = 10;
	public float poisonTimer = 5;
	
	private GameObject player;
	private Player playerScript;
	
	private bool playerInTrigger = false;
	private int exits = 0;
	
	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
		
	public virtual void OnTriggerStay ( Collider hit   ){
		if(hit.name == "Player")
		{
			playerInTrigger = true;	
			playerScript.poisoned = true;
		}
	}
	
	public virtual void OnTriggerEnter ( Collider hit   ){
		if(hit.name == "Player")
		{
			playerScript.DamageAmount(damageAmount, false);
		}
	}
	
	public virtual IEnumerator OnTriggerExit ( Collider hit   ){
		if(hit.name == "Player")
		{ 
			playerInTrigger = false;
			// Example with poisonTimer 5: the player leaves at 0 s, then re-enters and leaves at 2
			// s. At 5 s the first wait compares 1 with 2 and skips; at 7 s the second wait clears
			// the poison.
			int exit = ++exits;
			
			yield return new WaitForSeconds (poisonTimer);
			// Only the last exit clears the poison, and only while the player is still out.
			if(playerInTrigger == false && exit == exits)
				playerScript.poisoned = false;
		}
	}
}
