using UnityEngine;

/// <summary>
/// Deals damage once each time the player starts a solid collision with this object.
/// </summary>
public class damagePlayerCollision : MonoBehaviour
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
	
	public virtual void OnCollisionEnter (Collision hit) {
		
		// Matches on the object name, so only an object named exactly "Player" is hurt.
		if (hit.gameObject.name == "Player") { 
			
		//Make sure player doesnt have extra long I-Frames. Take Damage!
			playerScript.DamageAmount(damage, false);
		}
		
	}
	
}
