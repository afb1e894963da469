/*
 * Once the game-over object reports game over, shows this text and each frame counts Score up
 * toward GameScore with a tick sound. When Score reaches GameScore, it is clamped there and
 * stopUpdate is set.
 */
using UnityEngine;

public class Counter : MonoBehaviour
{
private int Score;
public GameObject gameOver;
GameOver gameOverScript;
bool gameover;
public bool stopUpdate;
public AudioClip points;

public virtual void Start(){
	gameOver = GameObject.FindGameObjectWithTag("EndGame");
	gameOverScript = (GameOver)gameOver.GetComponent("GameOver");
}

public virtual void Update (){

if(gameOverScript.gameOver)
	{
		guiText.enabled = true;
		gameover = true;
	}

transform.position = new Vector3(0.52f,0.76f,21);



if(gameover && !stopUpdate && Score < gameOverScript.GameScore){
	// At 60 fps, a deltaTime of 0.0167 gives 111 × 4.17 ≈ 462.5, which truncates to 462 points per
	// frame.
	Score += (int)(111* (Time.deltaTime*250));
	AudioSource.PlayClipAtPoint(points, new Vector3(0f, 0f, 0f), 0.025f);

	}

if(gameover && Score >= gameOverScript.GameScore)
	{
		Score = gameOverScript.GameScore;
		stopUpdate = true;

	}


	guiText.text = ""+Score;


	
}
}
