/*
 * Briefly lets the object throw the player: a player who touches it gets a trap velocity of tossY
 * upward and tossX sideways, in a random direction.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TossCandle : MonoBehaviour
{
	public TossCandle()
	{
		tossX = 15;
		tossY = 15;
		destroyIt = true;
	}

	public virtual IEnumerator Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		// With destroyIt on, the object lives only 0.1 seconds, so only contacts within that
		// window toss the player.
		yield return new WaitForSeconds(0.1f);
		if (destroyIt) UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Player") 
		{
			// Range(0, 2) gives 0 or 1, where 1 throws toward +x and 0 toward -x.
			numberrange = UnityEngine.Random.Range(0, 2);
			if (numberrange == 1) playerScript.trapVelocity.x = tossX; else playerScript.trapVelocity.x = -tossX;
			playerScript.trapVelocity.y = tossY;
		}
	}

	public float tossX;

	public float tossY;

	public bool destroyIt;

	private GameObject player;

	private Player playerScript;

	private int numberrange;
}
