/*
 * Plays the parent's animation, and this object's audio if it has one, the first time the player
 * enters while that animation is not already playing.
 */
using UnityEngine;

[System.Serializable]
public class PlayAnimation : MonoBehaviour
{
	private GameObject player;
	private Player playerScript;
						
	private bool animHasPlayed = false;
	
	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	public virtual void OnTriggerEnter ( Collider hit   ){
		if(hit.transform.name == "Player" && !transform.parent.animation.isPlaying && animHasPlayed == false)
		{
			animHasPlayed = true;
			transform.parent.animation.Play();
			
			if(audio)
				audio.Play();
		}
	} 	
}
