/*
 * Sets the player's playerOnIce flag for slowedTime seconds, then clears it and destroys its own
 * GameObject; Start runs as a coroutine, so the wait does not block.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpiderWebSlow : MonoBehaviour
{	
	public float slowedTime = 2f;
    private GameObject player;
    private Player playerScript;
	private bool playerIsSlowed;
	
	public virtual IEnumerator  Start (){
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		
		playerScript.playerOnIce = true;
		yield return new WaitForSeconds (slowedTime);
		playerScript.playerOnIce = false;
		Destroy(gameObject);
	}
	
	public virtual void  Main (){
	}
}
