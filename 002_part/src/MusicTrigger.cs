using UnityEngine;

[RequireComponent (typeof(Collider))] //require collider

public class MusicTrigger : MonoBehaviour 
{	
	public int songNumber; 
	
	public bool stillPlayGameOver;
	
	private bool musicStarted = false; //check to see if music started
	GameObject MusicSystem;
	
	GameObject player;
	Player playerScript;
	
	public void Start () 
	{
		MusicSystem = GameObject.Find ("Music System"); //find music system
		
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
	}
	
	public void OnTriggerEnter (Collider hit) //when a collider came in
	{
		// Triggers flagged stillPlayGameOver never start music on entry. Others start it only
		// outside game over. The player is matched by tag here.
		if(!stillPlayGameOver)if (hit.gameObject.tag == "Player" && playerScript.GameOver == false ) PlayMusic() ; //play
	}
	
	public void OnTriggerExit (Collider hit) //when a collider came out
	{
		// Any exit by the player fades the music, whatever the flags say.
		if(hit.gameObject.tag == "Player" )MusicSystem.SendMessage("StopMusic") ; //fade music out
	}
	
	public void PlayMusic () //call this function to play music
	{
		// A new song starts only when nothing is playing, so entering during a track keeps that
		// track.
		if(!MusicSystem.audio.isPlaying)MusicSystem.SendMessage("StartNewMusic",songNumber); //tell music system to play new song
	}
}
