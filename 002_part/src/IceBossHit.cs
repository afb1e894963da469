using UnityEngine;

[System.Serializable]
public class IceBossHit : MonoBehaviour{
public GameObject iceBossAnims;
private GameObject player;
private Player playerScript;

public void Start () // gets player's script
{
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
}

/// <summary>
/// Bullets are matched by their spawned name. This only plays the hit animation and does not change
/// boss health.
/// </summary>
public void OnCollisionEnter (Collision hit) // when the boss is hit by the bullet
{
	if (hit.gameObject.name == "Bullet(Clone)") 
	{
		iceBossAnims.animation.Play("Ice Boss Hit"); // play hit animation
		iceBossAnims.animation["Ice Boss Hit"].speed = 1; // set it speed
	}
}
}
