/*
 * When the player enters this trigger, sets their trapVelocity.y to 10 and plays the parent's
 * spring animation at five times speed, the Spring_Box particles and any attached audio.
 */
using UnityEngine;

[System.Serializable]
public class SpringBox : MonoBehaviour
{
	public float jump = 0;
	
    private GameObject player;
    private Player playerScript;
	
	private Transform PS;
	
	public virtual void  Start (){
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");
	
	// Spring_Box is found under this object's parent, not under this object.
	PS = transform.parent.FindChild("Spring_Box");
	}
	
	
	public virtual void  OnTriggerEnter ( Collider hit  ){
		if(hit.gameObject.name == "Player")
		{
			playerScript.trapVelocity.y = 10;
			transform.parent.animation["Spring Box Animation"].speed = 5f;
			transform.parent.animation.Play();
			PS.transform.particleSystem.Play();
			
			//Play the Audio if we have some sort of Audio
			if(audio)
				audio.Play();
		}
	}
	
	public virtual void  Main (){
	}
}
