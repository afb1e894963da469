/*
 * While the player stays inside and can be damaged, deals playerDamage every playerDamageRate
 * seconds, so 5 every 0.5 s is about 10 per second.
 */
using UnityEngine;
using System.Collections;

public class WaterSpoutDamage : MonoBehaviour {

	/*
	Player Values
	*/
	public float playerDamage = 5;
	public float playerDamageRate = .5f;
	
	private GameObject player;
	private Player playerScript;
	
	private bool waterIsOn = false;

	void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}

	void OnTriggerStay (Collider hit) {
		if (hit.gameObject.name == "Player" && waterIsOn == false && playerScript.CanDamage)
        {
            StartCoroutine(damagePlayer());
        }
	}
	
	/// <summary>
	/// waterIsOn gates OnTriggerStay so that only one damage coroutine runs per interval.
	/// </summary>
	IEnumerator damagePlayer () {
		waterIsOn = true;
		playerScript.DamageAmount(playerDamage, false);
		yield return new WaitForSeconds(playerDamageRate);
		waterIsOn = false;
	}
}
