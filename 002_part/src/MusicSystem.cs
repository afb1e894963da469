/*
 * Plays soundtrack clips at the saved music volume and fades the music out once the end-game
 * object reports game over. StartNewMusic indexes SoundTracks directly, so songNumber must be in
 * range. Update starts StopMusic, and the stopping flag keeps a second fade from starting while
 * one runs.
 */
using UnityEngine;
using System.Collections;

public class MusicSystem : MonoBehaviour 
{
	
	public AudioClip[] SoundTracks;
	float audioVolOrig;
	bool stopping;
	
	GameObject player;
	Player playerScript;
	
	public float musicVol;
	
	GameObject gameOver;
	GameOver gameOverScript;
	
	public void Start () 
	{
		// If no saved volume exists, the inspector value is kept.
		musicVol = PlayerPrefs.GetFloat("musicVol", musicVol);
		
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
		
		audioVolOrig = audio.volume;
		
		gameOver = GameObject.Find("Candle End Game");
		// With no "Candle End Game" object, gameOverScript stays null: music is never blocked and
		// never faded automatically.
		if(gameOver != null) gameOverScript = (GameOver) gameOver.GetComponent("GameOver");
		
	}
	
	public void StartNewMusic (int songNumber) 
	{
		if(gameOverScript == null || !gameOverScript.gameOver){
			audio.clip = SoundTracks[songNumber];
			audio.volume = musicVol;
			audio.Play();
		}
	}
	
	public void Update () {
		// StopMusic sets stopping, so only one fade runs while the audio is still playing.
		if(gameOverScript != null && gameOverScript.gameOver == true && audio.isPlaying == true && !stopping) StartCoroutine(StopMusic());
	}
	
	public IEnumerator StopMusic(){
		stopping = true;
	
		// Lowers the volume by 0.02 at least every 0.01 s; from 0.5 this takes 25 steps before the
		// audio stops.
		while(audio.volume > 0){
			audio.volume -= 0.02f;
			yield return new WaitForSeconds (0.01f);
		}
		audio.Stop();
		stopping = false;
	}
}
