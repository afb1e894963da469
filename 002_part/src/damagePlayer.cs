using UnityEngine;

/// <summary>
/// Deals damage once each time the player enters this trigger.
/// </summary>
public class damagePlayer : MonoBehaviour
{
	
	private GameObject player;
	private Player playerScript;
	
	public float damage = 25;
	
	// Use this for initialization
	public virtual void Start ()
	{
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
	}
	
	public virtual void OnTriggerEnter (Collider hit) {
		
		// Matches on the object name, so only an object named exactly "Player" is hurt.
		if (hit.gameObject.name == "Player") { 
			
		//Make sure player doesnt have extra long I-Frames. Take Damage!
			playerScript.DamageAmount(damage, false);
		}
		
	}
	
}
