/*
 * Plays this object's audio each time the player enters, unless the clip is still playing.
 */
using UnityEngine;

[System.Serializable]
public class PlayAudio : MonoBehaviour
{
	private GameObject player;
	private Player playerScript;
	
	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	public virtual void OnTriggerEnter ( Collider hit   ){
		if(hit.transform.name == "Player" && !this.audio.isPlaying)
		{
			audio.Play();
		}
	}
}
