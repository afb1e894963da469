/*
 * Frees the frozen player: holding the Burn button plays the push animation, restores the player's
 * move and jump flags, leaves destroyParticle behind and removes this object, which also removes
 * itself when the player dies.
 */
using UnityEngine;
[System.Serializable]
public class IceFreezeBreak : MonoBehaviour{

	public GameObject destroyParticle;

	private GameObject player;
	private Player playerScript;
	private bool timerStarted = false;

	private Animation playerAnimations;

public void Start () 
{
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	playerAnimations = (Animation)player.GetComponentInChildren(typeof(Animation));
}

public void Update () 
{
    if (playerScript.bIsDead == true) // if the player dies destroy it
    {
        Destroy(gameObject);
    }
	
	// GetButton is true on every frame the button is held, so a single frame of holding is enough
	// to break free.
	if (Input.GetButton("Burn")) 
	{
		playerAnimations.Play("Candle Push R");
		playerScript.CantMove = false;
		playerScript.CanJump = true;
		
		GameObject candleFlash = (GameObject)Instantiate (destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			Destroy(gameObject);
	}
}
}
