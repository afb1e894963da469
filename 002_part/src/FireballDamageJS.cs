/*
 * Damages the player by damageAmount each time the player enters the trigger, and disables an
 * entering "Bullet(Clone)" by stopping its particles and collider and zeroing its light range.
 */
using UnityEngine;

[System.Serializable]
public class FireballDamageJS : MonoBehaviour
{
	public int damageAmount;
	
	private bool dealtDamage;
	private GameObject player;
	private Player playerScript;

	public virtual void  Start (){
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent ("Player");
	}
	
	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject == player)
		{
			if (!dealtDamage)
			{
				dealtDamage = true;
				playerScript.DamageAmount(damageAmount, false);			
				// The flag is cleared within the same call, so it never blocks a later entry.
				dealtDamage = false;
			}
		}
		
		if (hit.gameObject.name == "Bullet(Clone)")
		{
			hit.gameObject.particleSystem.Stop();
			hit.gameObject.collider.enabled = false;
			hit.gameObject.light.range = 0.0f;
		}
	}
}
