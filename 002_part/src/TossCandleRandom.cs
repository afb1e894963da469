/*
 * Throws the player on contact in the direction this object's rigidbody is moving along x, and
 * plays the matching celebration animation at 1.5 times speed.
 */
using System;
using UnityEngine;

[Serializable]
public class TossCandleRandom : MonoBehaviour
{
	public TossCandleRandom()
	{
		tossAmountX = 15;
		tossAmountY = 15;
	}

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		playerAnim = player.transform.FindChild("Candle Character");
		playerAnim.animation["Candle Celebration R"].speed = 1.5f;
		playerAnim.animation["Candle Celebration L"].speed = 1.5f;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Player") 
		{
			// Only a positive x velocity throws toward +x and plays the L animation, while zero or
			// negative velocity throws toward -x and plays the R one.
			if (transform.rigidbody.velocity.x > 0) 
			{
				playerScript.trapVelocity.x = tossAmountX;
				playerAnim.animation.Play("Candle Celebration L");
			}
			else 
			{
				playerScript.trapVelocity.x = -tossAmountX;
				playerAnim.animation.Play("Candle Celebration R");
			}
			playerScript.trapVelocity.y = tossAmountY;
		}
	}

	public float tossAmountX;

	public float tossAmountY;

	private GameObject player;

	private Player playerScript;

	private Transform playerAnim;
}
