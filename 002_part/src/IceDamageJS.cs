using UnityEngine;

[System.Serializable]
public class IceDamageJS : MonoBehaviour{
	
public int damageAmount;
private bool dealtDamage;

	private GameObject player;
	private Player playerScript;

public void Start () 
{
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
}

	public void OnCollisionEnter (Collision hit) 
	{
		// dealtDamage is set and cleared within the same call, so it never blocks a later contact.
		// Every touch deals damage.
		if (hit.gameObject.tag == "Player" && dealtDamage == false)
		{
		    dealtDamage = true;
			playerScript.DamageAmount(damageAmount,false); // damage player
			dealtDamage = false;
		}
    
		if (hit.gameObject.name == "Bullet(Clone)") // if the bullet hits
		{
			// The bullet is disabled, not destroyed.
			hit.gameObject.particleSystem.Stop(); // stop the bullets trail effect
			hit.gameObject.collider.enabled = false; // disable it collider
			hit.gameObject.light.range = 0; // light dies
		}
	}
}
