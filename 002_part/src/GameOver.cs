/*
 * Ends a level when the object named Player enters this trigger. A coroutine raises completion
 * flags on the pause manager and the player, fades and stops the music, plays the candle
 * animations, and then scores the run from lives, health ratio, lit idols and the map. It builds
 * the results screen by instantiating GUI templates. An upper star row reflects the saved best and
 * a lower row fills in for this run. On a tie or better it writes the level's records to
 * PlayerPrefs. The coroutine sets gameOver and, last of all, displayDone, and Update waits for
 * both before the Enter button loads the next scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger at the end of a level. When the player enters, it plays the finish sequence, scores the
/// run, shows the star rows and keeps the best result per level in PlayerPrefs, keyed by the level's
/// name as the world map reads it.
/// </summary>
public class GameOver : MonoBehaviour {

	public ParticleSystem MarkerParticle;
	public ParticleSystem CandleParticle;
	public ParticleSystem startParticle;
	public bool gameOver;
	public bool displayDone;
	public int buttonPressed;
	public int GameScore;
	public GUIText HighScoreLabel;
	public GUIText HighScoreDisplay;
	public GUIText ScoreLabel;
	public GUIText ScoreDisplay;
	public GUIText LivesLabel;
	public GUIText LivesDisplay;
	public GUIText TorchLabel;
	public GUIText TorchDisplay;
	public GUIText MapLabel;
	public GUIText MapDisplay;
	public GUIText message1;
	public GUIText message2;
	public GUIText PressKeyToEnd1;
	public GUIText PressKeyToEnd2;
	
	private GUIText Clone1;
	private GUIText Clone2;
	private GUIText Clone3;
	private GUITexture Clone4;
	
	public GUITexture Controls1;
	public GUITexture Controls2;
	public GUITexture Controls3;
	public GUITexture Controls4;
	public GUITexture star;
	public GUITexture starUnchecked;
	public GUITexture newHighscore;
	
	public AudioClip LevelCompleteAudio;
	public AudioClip StarAudio;
	public AudioClip highscoreAudio;
	
	//Get info from the player
	GameObject player;
	Player playerScript;
	float health;
	int LivesLeft;
	
	//get info from the idols
	int LitTorches;
	
	//get info from the map
	object mapfound;
	int MapValue;
	
	//gui background
	public GUITexture uiBackground;
	private GUITexture uiClone;
	
	//hint background
	public GUITexture hintBackground;
	private GUITexture hintClone;
	
	public int oneStarScore;
	public int twoStarScore;
	public int threeStarScore;
	
	//gets pause menu
	GameObject pauser;
	script_pauseMenu pauserScript;
	
	/// <summary>
	/// Finds the pause manager by its GameManager tag and the player by name; the trigger coroutine
	/// dereferences both, so both must exist in the scene before the player reaches the trigger.
	/// </summary>
	void Start () {
		pauser = GameObject.FindGameObjectWithTag("GameManager");
		pauserScript = pauser.GetComponent("script_pauseMenu") as script_pauseMenu;
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	void Awake(){
		LitTorches = 0;
		mapfound = false;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level with no saved score shows
		// 5000 as its best.
		if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") == 0){
			HighScoreDisplay.text = "5000";	
		}
		else{
			HighScoreDisplay.text = ""+PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ");
		}
		
		// Scales are set on the templates here so every copy instantiated later inherits them.
		HighScoreDisplay.transform.localScale = new Vector3(.06f, .08f, .04f);
		HighScoreLabel.transform.localScale = new Vector3(.06f, .08f, .04f);
		LivesLabel.transform.localScale = new Vector3(.06f, .08f, .04f);
		LivesDisplay.transform.localScale = new Vector3(.06f, .08f, .04f);
		MapLabel.transform.localScale = new Vector3(.06f, .08f, .04f);
		MapDisplay.transform.localScale = new Vector3(.06f, .08f, .04f);
		TorchLabel.transform.localScale = new Vector3(.06f, .08f, .04f);
		TorchDisplay.transform.localScale = new Vector3(.06f, .08f, .04f);
		star.transform.localScale = new Vector3(.05f, .08f, .05f);
		starUnchecked.transform.localScale = new Vector3(.05f, .08f, .05f);
	}
	
	IEnumerator OnTriggerEnter(Collider hit){
		if(hit.gameObject.name=="Player"){
			if(Clone1 == null){
				// gameOver is never cleared in this class, so the sequence runs once per scene
				// load.
				if (gameOver == false){
					float Curhealth = playerScript.healthCur;
					float Maxhealth = playerScript.healthMax;
					// Fraction of health left, e.g. 50 of 100 gives 0.5; it feeds the score
					// formula below.
					health = Curhealth / Maxhealth;
					
					pauserScript.levelComplete = true;
					playerScript.GameOver = true;
					LivesLeft = playerScript.PlayerLives;
					LitTorches = BabyCandleLight.babyCandlesLit;
					mapfound = ChestOpenClose.MapFound;
					
					if(object.Equals(mapfound, true)){
						MapValue = 15000;
					}
					if(object.Equals(mapfound, false)){
						MapValue = 0;
					}
					
					//gameplay music fade out
					pauserScript.audio.volume -= .1f;
					yield return new WaitForSeconds(.1f);
					pauserScript.audio.volume -= .1f;
					yield return new WaitForSeconds(.1f);
					pauserScript.audio.volume -= .1f;
					yield return new WaitForSeconds(.1f);
					
					pauserScript.audio.Stop();
					AudioSource.PlayClipAtPoint(LevelCompleteAudio, new Vector3 (0, 0, 0), .5f);
						
					//stop marker & play candle sparks
					MarkerParticle.Stop();
					CandleParticle.Play();
					startParticle.Play();
					gameObject.animation.Play("Candle Idle L");
					yield return new WaitForSeconds(.5f);
						
					gameObject.animation.Play("Candle Celebration L");
					yield return new WaitForSeconds(1);
					gameObject.animation.Play("Candle Celebration R");
					yield return new WaitForSeconds(1);
					gameObject.animation.Play("Candle Idle R");
					yield return new WaitForSeconds(1);
					
					// health is a float, so the division is not integer. With PlayerLives 0, full
					// health, 4 idols and the map found: 9/3*10000 = 30000, plus 8000, plus 15000,
					// giving 53000. PlayerLives 2 at half health gives 9/5.5*10000 ≈ 16363 before
					// the bonuses, truncated once the whole sum is cast.
					GameScore = (int)(9 / (3 + (LivesLeft + (1 - health))) * 10000 + LitTorches * 2000 + MapValue);
					
					uiClone = Instantiate(uiBackground) as GUITexture;
					hintClone = Instantiate(hintBackground, new Vector3 (.5f, .67f, -25), Quaternion.identity) as GUITexture;
					hintClone.transform.localScale = new Vector3(.71f, .32f, 1);
					
					Instantiate(HighScoreLabel);
					// This copy is kept in a variable so a new best can destroy it and put up one
					// showing the updated text.
					GUIText clone3 = Instantiate(HighScoreDisplay, HighScoreDisplay.transform.position, HighScoreDisplay.transform.rotation) as GUIText;
					
					// Upper row (y .93) fills from the best saved before this run; the empty
					// outlines at z -20 sit under all six filled positions, with the z values
					// ordering the overlap.
					if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= oneStarScore) {
						Instantiate(star, new Vector3 (.68f, .93f, 1), Quaternion.identity);
					}
					if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= twoStarScore) {
						Instantiate(star, new Vector3 (.715f, .93f, 1), Quaternion.identity);
					}
					if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= threeStarScore) {
						Instantiate(star, new Vector3 (.75f, .93f, 1), Quaternion.identity);
					}
					
					Instantiate(starUnchecked, new Vector3 (.68f, .93f, -20), Quaternion.identity);
					Instantiate(starUnchecked, new Vector3 (.715f, .93f, -20), Quaternion.identity);
					Instantiate(starUnchecked, new Vector3 (.75f, .93f, -20), Quaternion.identity);
					
					Instantiate(starUnchecked, new Vector3 (.68f, .77f, -20), Quaternion.identity);
					Instantiate(starUnchecked, new Vector3 (.715f, .77f, -20), Quaternion.identity);
					Instantiate(starUnchecked, new Vector3 (.75f, .77f, -20), Quaternion.identity);
					
					Instantiate(ScoreLabel);
					Instantiate(ScoreDisplay);
					// Incremented only after scoring, so the shown and saved count is PlayerLives
					// + 1 while the formula used PlayerLives.
					LivesLeft += 1;
					LivesDisplay.text = "" + LivesLeft;
					Instantiate(LivesLabel);
					Instantiate(LivesDisplay);
					// Text is set on the template before instantiating, since each copy takes the
					// template's text at the moment it is made.
					TorchDisplay.text = LitTorches + " / 10";
					Instantiate(TorchLabel);
					Instantiate(TorchDisplay);
					// This text is also what gets saved as the map record below.
					if(object.Equals(mapfound, true)){
			       		MapDisplay.text = "Found";
					}
					if(object.Equals(mapfound, false)){
			       		MapDisplay.text = "Lost";
					}
					Instantiate(MapLabel);
					Instantiate(MapDisplay);
					
					Instantiate(message1);
					Instantiate(message2);
					
					Instantiate(Controls1, new Vector3 (.475f, .155f, 21), Quaternion.identity);
					Instantiate(Controls2, new Vector3 (.3625f, .155f, 21), Quaternion.identity);
					
					// Update also needs displayDone, so Enter stays inactive until the whole
					// display has finished.
					gameOver = true;
					
					// Lower row (y .77) shows this run; each threshold reached adds a star and a
					// sound after a pause, so three stars appear at 3, 4 and 5 seconds.
					if(GameScore >= oneStarScore){
						yield return new WaitForSeconds(3);
						Instantiate(star, new Vector3 (.68f, .77f, 1), Quaternion.identity);
						AudioSource.PlayClipAtPoint(StarAudio, new Vector3 (0, 0, 0), .7f);
					}
					
					if(GameScore >= twoStarScore){
						yield return new WaitForSeconds(1);
						Instantiate(star, new Vector3 (.715f, .77f, 1), Quaternion.identity);
						AudioSource.PlayClipAtPoint(StarAudio, new Vector3 (0, 0, 0), .7f);
					}
					
					if(GameScore >= threeStarScore){
						yield return new WaitForSeconds(1);
						Instantiate(star, new Vector3 (.75f, .77f, 1), Quaternion.identity);
						AudioSource.PlayClipAtPoint(StarAudio, new Vector3 (0, 0, 0), .7f);
					}

					// The comparison is >=, so equalling the best also rewrites the saved deaths,
					// map, idol and wax counts.
					if(GameScore >= PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ")){						
						PlayerPrefs.SetInt(Application.loadedLevelName + " - Score = ", GameScore);
						PlayerPrefs.SetInt(Application.loadedLevelName + " - Deaths = ", LivesLeft);
						// This key uses the scene's build index rather than its name, unlike the
						// other records.
						PlayerPrefs.SetString("map" + Application.loadedLevel, MapDisplay.text.ToString());
						PlayerPrefs.SetInt(Application.loadedLevelName + " - Idols = ", LitTorches);
						// The wax count is read from the static collector here, before Update
						// resets it on leaving.
						PlayerPrefs.SetInt(Application.loadedLevelName + " - Wax = ", StainedGlassCollect.glassCollected);
						PlayerPrefs.SetString(Application.loadedLevelName + " - Finshed = ", "True");
						
						// Changing the template does not alter the copy already on screen, so that
						// copy is destroyed and a fresh one is instantiated half a second later.
						HighScoreDisplay.text = "" + GameScore;
						
						yield return new WaitForSeconds(1);
						Instantiate(newHighscore, new Vector3 (.25f, .75f, 1), Quaternion.identity);
						AudioSource.PlayClipAtPoint(highscoreAudio, new Vector3 (0, 0, 0), 1f);
						yield return new WaitForSeconds(.25f);
						AudioSource.PlayClipAtPoint(highscoreAudio, new Vector3 (0, 0, 0), 1f);
						Destroy(clone3);
						yield return new WaitForSeconds(.5f);
						clone3 = Instantiate(HighScoreDisplay, HighScoreDisplay.transform.position, HighScoreDisplay.transform.rotation) as GUIText;
						HighScoreDisplay.text = "" + GameScore;
						
						// The upper row is redrawn from the new best, adding stars over those
						// already placed.
						if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= oneStarScore) {
							Instantiate(star, new Vector3 (.68f, .93f, 1), Quaternion.identity);
						}
						if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= twoStarScore) {
							Instantiate(star, new Vector3 (.715f, .93f, 1), Quaternion.identity);
						}
						if(PlayerPrefs.GetInt(Application.loadedLevelName + " - Score = ") >= threeStarScore) {
							Instantiate(star, new Vector3 (.75f, .93f, 1), Quaternion.identity);
						}
						
						// Writes the prefs to disk now instead of waiting for the application to
						// quit.
						PlayerPrefs.Save();
					}
					
					yield return new WaitForSeconds(1);
					// Set one second after everything above; this unlocks the Enter button in
					// Update.
					displayDone = true;
				}
			}
		}
	}
	
	void Update(){
		if(Input.GetButton("Enter") && displayDone == true){
			if(gameOver == true){
				LivesDisplay.text = null;
				TorchDisplay.text = null;
				// The glass count is reset so it does not carry into the next level.
				StainedGlassCollect.glassCollected = 0;
				
				// Loads the next scene by build index.
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			if(gameOver == true && Application.loadedLevel == Application.levelCount - 1){
				Application.LoadLevel(0);
			}
			
		}
		// Debug keys: F9 sets the saved best for this level to 5000, and F11 skips to the next
		// scene without scoring.
		if(Input.GetKey(KeyCode.F9)){
			PlayerPrefs.SetInt(Application.loadedLevelName + " - Score = ", 5000);
		}
		if(Input.GetKey(KeyCode.F11)){
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
