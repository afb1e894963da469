/*
 * Runs the in-game pause menu: CreateObjects clones a GUIText template into a title, a deaths
 * counter, background panels and one text line per entry of menuDescriptions, stacked down the
 * screen. ConfirmSelection acts on the label of the highlighted line, either resuming play or
 * fading out and loading a level. Update applies the brightness value to the scene's ambient light
 * each frame and passes control to HandleInput. OnGUI shows a brightness slider while the menu is
 * paused on "Brightness" and saves the value to PlayerPrefs. StopAllAudio and StartAllAudio rely
 * on CreateObjects having filled allAudioSources first.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class script_pauseMenu : MonoBehaviour
{
	public Color Yellowcolor;

	public Color Whitecolor;

	public Color Graycolor;

	public Color Redcolor;

	public string[] menuDescriptions;

	public GameObject[] menuOptions;

	public GameObject guiTextObject;

	/// <summary>
	/// Index into menuOptions and menuDescriptions; both have the same length once CreateObjects
	/// has run.
	/// </summary>
	public int currentMenuSelection;

	public AudioClip changeSelectionSFX;

	public AudioClip confirmSelectionSFX;

	private float currentDisplayTimer;

	private float maxDisplayTimer;

	private GameObject guiTextClone;

	private GameObject menuTitleClone;

	private GameObject livesUsedClone;

	private GameObject livesUsedDisplayClone;

	private GameObject brightDisplay;

	private Vector3[] helpMenuItemPositions;

	private float helpMenuXOffset;

	private float helpMenuYOffset;

	public GUITexture backgroundTextureObject;

	private GUITexture backgroundTextureObjectClone;

	private GUITexture backgroundTextureObjectClone2;

	private float xPos;

	private float yPos;

	/// <summary>
	/// Never set in the constructor, so it stays 0 and the options line up at the same x.
	/// </summary>
	private float xOffset;

	private float yOffset;

	private float xScale;

	private float yScale;

	private float zScale;

	private float selectedScale;

	private float inputDelay;

	private float inputTimer;

	private int numberOfOptions;

	private int previousSelection;

	public bool paused;

	public bool levelComplete;

	private float brightness;

	public float brightnesshighest;

	private Color32 ambientColor;

	private float originalWidth;

	private float originalHeight;

	private Vector3 scale;

	private GameObject gameOver;

	private GameOver gameOverScript;

	private float curVolume;

	private GameObject player;

	private Player playerScript;

	public GUISkin skin;

	public AudioSource[] allAudioSources;

	public script_pauseMenu()
	{
		xPos = 0.5f;
		yPos = 0.65f;
		yOffset = 0.05f;
		xScale = 0.06f;
		yScale = 0.07f;
		zScale = 1f;
		selectedScale = 1f;
		inputDelay = 0.05f;
		inputTimer = 0.035f;
		brightnesshighest = 100f;
		originalWidth = 640f;
		originalHeight = 400f;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		gameOver = GameObject.Find("Candle End Game");
		gameOverScript = (GameOver)gameOver.GetComponent("GameOver");
		// Copied once at start, so later changes to the GameOver flag do not reach this field.
		levelComplete = gameOverScript.gameOver;
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		curVolume = AudioListener.volume;
		audio.Play();
		// Start value is half the maximum (50 with the default 100), but Update soon replaces it
		// with any value saved in PlayerPrefs.
		brightness = brightnesshighest / 2;
	}

	public virtual void StopAllAudio()
	{
		AudioSource[] array = allAudioSources;
		foreach (AudioSource audioSource in array)
		{
			// Null entries are skipped because sources can be destroyed after the array was
			// filled; sources tagged "GameManager" stay audible.
			if (audioSource != null && audioSource.transform.tag != "GameManager")
			{
				audioSource.mute = true;
			}
		}
	}

	/// <summary>
	/// Unmutes every remaining source, including the "GameManager" ones StopAllAudio left alone.
	/// </summary>
	public virtual void StartAllAudio()
	{
		AudioSource[] array = allAudioSources;
		foreach (AudioSource audioSource in array)
		{
			if (audioSource != null)
			{
				audioSource.mute = false;
			}
		}
	}

	public virtual void Update()
	{
		// Scales brightness to a 0–1 grey, e.g. 50 / 255 ≈ 0.196. Because the saved value is read
		// only after it is applied, a new value takes effect on the next frame.
		ambientColor = new Color(brightness / 255, brightness / 255, brightness / 255, 255f);
		RenderSettings.ambientLight = ambientColor;
		brightness = PlayerPrefs.GetFloat("brightness", brightness);
		HandleInput();
	}

	public virtual void CreateObjects()
	{
		// Snapshot of the sources present when the menu opens; sources created later are not in
		// the array.
		allAudioSources = (AudioSource[])UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
		// Freezes the player's jump and game state while the menu is open.
		playerScript.GameOver = true;
		playerScript.CanJump = false;
		if (guiTextObject)
		{
			guiTextClone = (GameObject)UnityEngine.Object.Instantiate(guiTextObject);
		}
		if (guiTextClone)
		{
			// Every text object is cloned from guiTextClone, which stays as the template until the
			// end of this method.
			menuTitleClone = (GameObject)UnityEngine.Object.Instantiate(guiTextClone, Vector3.zero, Quaternion.identity);
			menuTitleClone.gameObject.name = "GUITextObject(Clone): menuTitleClone";
			menuTitleClone.transform.position = new Vector3(0.5f, 0.74f, 1f);
			menuTitleClone.guiText.text = "Candle Resting";
			menuTitleClone.transform.localScale = new Vector3(0.07f, 0.09f, 1f);
			menuTitleClone.guiText.color = Yellowcolor;
			menuTitleClone.SetActive(true);
			livesUsedClone = (GameObject)UnityEngine.Object.Instantiate(guiTextClone, Vector3.zero, Quaternion.identity);
			livesUsedClone.gameObject.name = "GUITextObject(Clone): livesUsedClone";
			livesUsedClone.transform.position = new Vector3(0.5f, 0.35f, 1f);
			livesUsedClone.guiText.text = "Deaths";
			livesUsedClone.transform.localScale = new Vector3(0.035f, 0.06f, 1f);
			livesUsedClone.guiText.color = Redcolor;
			livesUsedClone.SetActive(true);
			livesUsedDisplayClone = (GameObject)UnityEngine.Object.Instantiate(guiTextClone, Vector3.zero, Quaternion.identity);
			livesUsedDisplayClone.gameObject.name = "GUITextObject(Clone): livesUsedDisplayClone";
			livesUsedDisplayClone.transform.position = new Vector3(0.5f, 0.315f, 1f);
			livesUsedDisplayClone.guiText.text = playerScript.PlayerLives.ToString();
			livesUsedDisplayClone.transform.localScale = new Vector3(0.045f, 0.06f, 1f);
			livesUsedDisplayClone.guiText.color = Whitecolor;
			livesUsedDisplayClone.SetActive(true);
		}
		backgroundTextureObjectClone = (GUITexture)UnityEngine.Object.Instantiate(backgroundTextureObject);
		backgroundTextureObjectClone.transform.position = new Vector3(0.5f, 0.55f, 0.5f);
		backgroundTextureObjectClone.transform.localScale = new Vector3(0.38f, 0.41f, 1f);
		backgroundTextureObjectClone2 = (GUITexture)UnityEngine.Object.Instantiate(backgroundTextureObject);
		backgroundTextureObjectClone2.transform.position = new Vector3(0.5f, 0.33f, 0.5f);
		backgroundTextureObjectClone2.transform.localScale = new Vector3(0.09f, 0.07f, 21f);
		numberOfOptions = menuDescriptions.Length;
		// Starts at the last index, so the first selection change always has a different line to
		// restore.
		previousSelection = numberOfOptions - 1;
		// Replaces any menuOptions set in the Inspector with freshly created text objects.
		menuOptions = new GameObject[numberOfOptions];
		for (int i = 0; i < numberOfOptions; i++)
		{
			menuOptions[i] = (GameObject)UnityEngine.Object.Instantiate(guiTextClone);
			menuOptions[i].gameObject.name = RuntimeServices.op_Addition("GUITextObject(Clone): ", menuDescriptions[i]);
			menuOptions[i].transform.position = new Vector3(xPos, yPos, 2f);
			menuOptions[i].transform.localScale = new Vector3(xScale, yScale, zScale);
			menuOptions[i].guiText.text = menuDescriptions[i];
			menuOptions[i].guiText.color = Graycolor;
			menuOptions[i].SetActive(true);
			// With three options, the y values are 0.65, 0.60 and 0.55.
			xPos += xOffset;
			yPos -= yOffset;
		}
		brightDisplay = (GameObject)UnityEngine.Object.Instantiate(guiTextClone, new Vector3(0, 0, 0), Quaternion.identity);
		brightDisplay.gameObject.name = "GUITextObject(Clone): Brightness";
		brightDisplay.transform.position = new Vector3(0.6f, 0.43f, 1f);
		brightDisplay.guiText.color = Redcolor;
		brightDisplay.guiText.text = brightness.ToString();
		// Hides both the template and its clone so that only the built menu lines show.
		guiTextObject.SetActive(false);
		guiTextClone.SetActive(false);
	}

	public virtual void CleanupObjectsQuit()
	{
		GameObject[] array = menuOptions;
		foreach (GameObject gameObject in array)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		UnityEngine.Object.Destroy(backgroundTextureObjectClone);
		UnityEngine.Object.Destroy(backgroundTextureObjectClone2);
		UnityEngine.Object.Destroy(menuTitleClone);
		UnityEngine.Object.Destroy(guiTextClone);
		UnityEngine.Object.Destroy(livesUsedClone);
		UnityEngine.Object.Destroy(livesUsedDisplayClone);
		UnityEngine.Object.Destroy(brightDisplay);
		// Leaves the player unable to move, jump or take damage while the level is reloading or
		// changing.
		playerScript.GameOver = true;
		playerScript.CanDamage = false;
		playerScript.CanJump = false;
		playerScript.CantMove = true;
		// WaitForSeconds runs on scaled time, so the one-second fade in ConfirmSelection needs
		// timeScale set back to 1.
		Time.timeScale = 1f;
		paused = false;
	}

	public virtual IEnumerator ConfirmSelection()
	{
		string currentSelectionString = null;
		// A destroyed option tests as false, and in that case the choice falls back to "Continue".
		if (menuOptions[currentMenuSelection])
		{
			currentSelectionString = menuOptions[currentMenuSelection].guiText.text;
		}
		else
		{
			currentSelectionString = "Continue";
		}
		// The choice is made by the visible label, so renaming an entry in menuDescriptions
		// changes which branch runs; unknown labels do nothing.
		switch (currentSelectionString)
		{
		case "Continue":
			playerScript.GameOver = false;
			playerScript.CanJump = true;
			CleanupObjects();
			break;
		case "Restart":
			CleanupObjectsQuit();
			// The stained-glass count is cleared before the reload, so a new run starts from zero.
			StainedGlassCollect.glassCollected = 0;
			Camera.mainCamera.SendMessage("fadeOut");
			yield return new WaitForSeconds(1f);
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "Quit":
			CleanupObjectsQuit();
			StainedGlassCollect.glassCollected = 0;
			Camera.mainCamera.SendMessage("fadeOut");
			yield return new WaitForSeconds(1f);
			// Quit loads the scene at build index 2 rather than a scene named by string.
			Application.LoadLevel(2);
			break;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		// Scales the GUI from a 640×400 layout; at 1280×800 the scale is 2, so the slider rect
		// becomes 540,440 in screen pixels.
		scale.x = (float)Screen.width / originalWidth;
		scale.y = (float)Screen.height / originalHeight;
		scale.z = 1f;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (paused && menuDescriptions[currentMenuSelection] == "Brightness")
		{
			// OnGUI can run several times per frame, so the slider value is saved to PlayerPrefs
			// on each call.
			brightness = GUI.HorizontalSlider(new Rect(270, 220, 100, 25), brightness, 0, brightnesshighest);
			brightDisplay.SetActive(true);
			PlayerPrefs.SetFloat("brightness", brightness);
		}
		else if (brightDisplay)
		{
			brightDisplay.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
