using UnityEngine;
using System.Collections;

	public class WindDamageJS : MonoBehaviour {
		
		
		public int damageAmount = 0;
		private bool dealtDamage = false;
		
		private GameObject player;
		private Player playerScript;
		private bool inTrigger;
		
		void Start(){
			player = GameObject.Find("Player");
			playerScript = player.GetComponent("Player") as Player;
		}
		
		/// <summary>
		/// While the player is inside, deals damageAmount every 0.75 s.
		/// </summary>
		void Update()
		{
			if(inTrigger && dealtDamage == false)
			{
				StartCoroutine(damagePlayer());
			}
		}
		
		void OnTriggerEnter(Collider hit) {

			//destroy bullet on touch
			if(hit.name == "Bullet(Clone)")
            {
				hit.particleSystem.Stop();
				hit.collider.enabled = false;
				hit.light.enabled = false;
			}
			
			
			// Compares against the cached player object. An entry during the 0.75 s cooldown is
			// damaged once the cooldown ends.
			if(hit.gameObject == player)
            {
				inTrigger = true;
			}
		}
		
		/// <summary>
		/// Only the player leaving stops the damage.
		/// </summary>
		void OnTriggerExit(Collider hit)
        {
			if(hit.gameObject == player)
				inTrigger = false;
		}
		
		IEnumerator damagePlayer() {
			dealtDamage = true;
			playerScript.DamageAmount(damageAmount, false);
			yield return new WaitForSeconds(.75f);
			dealtDamage = false;
		}
	}
