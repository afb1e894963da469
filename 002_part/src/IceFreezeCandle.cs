/*
 * On touching the player, freezes them in place by clearing move and jump and marking them scared,
 * then attaches an iceBlock that is sized to the player's model and parented to the player so it
 * moves with them.
 */
using UnityEngine;
[System.Serializable]
public class IceFreezeCandle : MonoBehaviour{
public GameObject iceBlock;
public float timer = 2;

private GameObject player;
private Transform playerModel;
private Player playerScript;

public void Start () 
{
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	playerModel = player.transform.FindChild("Candle Character");
}

public void OnCollisionEnter (Collision hit) 
{
	if (hit.gameObject.name == "Player")
	{
		playerScript.CantMove = true;
		playerScript.CanJump = false;
		playerScript.candleScared = true;
		
		GameObject newObject = (GameObject)Instantiate (iceBlock, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z), player.transform.rotation);
		// For a model scaled 20 on every axis, the block becomes 0.9 by 1.0 by 0.9.
		newObject.transform.localScale = new Vector3(playerModel.transform.localScale.x * 0.045f, playerModel.transform.localScale.y * 0.05f, playerModel.transform.localScale.z * 0.045f);
		newObject.transform.parent = player.transform;
	}
}
}
