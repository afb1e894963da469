/*
 * Handles a collectible piece of stained glass. Touching it adds health, plays feedback and hides
 * the glass, and after a second its value is added to a count shared by all pieces and shown in
 * the UI. Each piece records in PlayerPrefs whether it was collected in an earlier run, under a
 * key built from the level name and an ID taken from its position. That record is written only
 * once the level's game-over flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StainedGlassCollect : MonoBehaviour
{
	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		gameOver = GameObject.Find("Candle End Game");
		gameOverScript = (GameOver)gameOver.GetComponent("GameOver");
		stainedGlassCollectUI = GameObject.Find("GUI Text - Glass Collected").GetComponent<GUIText>();
		stainedGlassCollectIcon = GameObject.Find("Glass Collected").GetComponent<GUITexture>();
		checkMark = GameObject.Find("Checkmark Glass").GetComponent<GUITexture>();
		stainedGlassCollectUI.text = "0";
		// The ID comes from the position: x = 2, y = 1 gives 2*457 + 1*323 = 1237, and pieces
		// whose positions give the same sum share one saved record.
		glassID = (int)(transform.position.x * 457 + transform.position.y * 323);
		collectedPreviously = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.loadedLevelName, " - Wax = "), " ID = "), (object)glassID));
		// An earlier collection only changes the look (emission rate 10 and the collected
		// texture), and the piece can still be picked up again.
		if (collectedPreviously == 1) 
		{
			glassObject.particleSystem.emissionRate = 10;
			glassObject.renderer.material.mainTexture = glassCollectedTexture;
		}
		miniMapIcon = transform.FindChild("Map Icon").GetComponent("NJGMapItem").transform;
	}

	public virtual void Update()
	{
		// Writes the record again on every frame while both flags are true.
		if (stainedGlassFound && gameOverScript.gameOver) 
		{
			collectedPreviously = 1;
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.loadedLevelName, " - Wax = "), " ID = "), (object)glassID), collectedPreviously);
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Player" || hit.gameObject.name == "Balloon Red" || hit.gameObject.name == "Attach Player Trigger") if (!stainedGlassFound) 
		{
			// Health grows by 25 per unit of glass value, so a glassValue of 2 adds 50.
			playerScript.healthCur = playerScript.healthCur + (glassValue * 25);
			if (!playerScript.CandleHappy.isPlaying) playerScript.CandleHappy.Play();
			stainedGlassCollectIcon.animation.Play();
			AudioSource.PlayClipAtPoint(collectAudio, new Vector3(0, 0, 0), 0.9f);
			destroyPartical.Play();
			miniMapIcon.active = false;
			if (numberParticle != null) UnityEngine.Object.Instantiate(numberParticle, transform.position, transform.rotation);
			// Set before the one-second wait so that further contacts during the wait are ignored.
			stainedGlassFound = true;
			glassObject.active = false;
			yield return new WaitForSeconds(1);
			glassCollected += glassValue;
			stainedGlassCollectUI.text = glassCollected.ToString();
		}
	}

	[NonSerialized]
	public static int glassCollected;

	public int glassValue = 1;

	public AudioClip collectAudio;

	public ParticleSystem destroyPartical;

	public Transform numberParticle;

	public GameObject glassObject;

	public int collectedPreviously;

	public Texture glassCollectedTexture;

	public int glassID;

	public AudioClip checkMarkSound;

	private GUITexture checkMark;

	private GUIText stainedGlassCollectUI;

	private GUITexture stainedGlassCollectIcon;

	private bool stainedGlassFound;

	private GameObject player;

	private Player playerScript;

	private Transform miniMapIcon;

	private GameObject gameOver;

	private GameOver gameOverScript;
}
