/*
 * A web that picks one of three textures in Start. On trigger entry it either attaches webOnCandle
 * to a player who is not burning, or burns, hides and later restores itself when hit by a burning
 * player or a Bullet or Bomb Damage Area clone. OnTriggerEnter returns IEnumerator, so Unity runs
 * it as a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpiderWeb : MonoBehaviour
{
	public float respawnTime = 2.0f;
	public GameObject webOnCandle;
	public GameObject fire;
	public Texture image1;
	public Texture image2;
	public Texture image3;
	private float randomNum;
    private GameObject player;
    private Player playerScript;
	private bool playerIsSlowed;
	
	void  Start (){
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	
	// Float Random.Range includes both ends, so image3 is chosen only on an exact 0; almost every
	// web gets image1 or image2.
	randomNum =  Random.Range(-1.0f, 1.0f);
	if(randomNum < 0 ){
	
	transform.renderer.material.mainTexture = image1;
	}
	else if(randomNum > 0 ){
	transform.renderer.material.mainTexture = image2;
	}
	else if(randomNum == 0 ){
	transform.renderer.material.mainTexture = image3;
	}
	
	}
	
	public virtual IEnumerator  OnTriggerEnter ( Collider hit  ){
		//WebOnPlayer
		if(hit.gameObject.name == "Player" && !playerIsSlowed && playerScript.bIsBurning == false)
		{
			playerScript.CandleHit.Play();
			playerIsSlowed = true;
			
			// Placed one unit above the player, with z set to 0 by the Vector2, then parented so
			// it follows them.
			GameObject web = (GameObject) Instantiate (webOnCandle, new Vector2(hit.transform.position.x, hit.transform.position.y + 1), Quaternion.identity);
			web.gameObject.transform.parent = hit.transform;
			
			playerIsSlowed = false;
		}
		//WebOnYou
		else if(hit.gameObject.name == "Player" && !playerIsSlowed && playerScript.bIsBurning)
		{
			yield return new WaitForSeconds (1);	
			Instantiate (fire, transform.position, Quaternion.identity);
			yield return new WaitForSeconds (1);
			transform.renderer.enabled = false;
			transform.collider.enabled = false;
			// The web stays hidden for one second plus respawnTime, 3 seconds by default, before
			// the animation plays and its renderer and collider return.
			yield return new WaitForSeconds (1);	
			yield return new WaitForSeconds (respawnTime);
			animation.Play();
			transform.renderer.enabled = true;
			transform.collider.enabled = true;
		}
		//WebOnBullet
		else if(hit.gameObject.name == "Bullet(Clone)" || hit.gameObject.name == "Bomb Damage Area(Clone)" )
		{
			
			Instantiate (fire, transform.position, Quaternion.identity);
			yield return new WaitForSeconds (1);
			transform.renderer.enabled = false;
			transform.collider.enabled = false;
			yield return new WaitForSeconds (1);	
			yield return new WaitForSeconds (respawnTime);
			animation.Play();
			transform.renderer.enabled = true;
			transform.collider.enabled = true;
		}
	}
	
	public virtual void  Main (){
	}
}
