using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuNew : MonoBehaviour {

	public int firstLevel;
	
	//Colours!
	public Color Yellowcolor ;
	public Color Whitecolor ; 
	public Color Redcolor ;

	//Main menu options
	public string[] menuDescriptions;
	
	//A list of all the menu options that are available
	public GameObject[] menuOptions;
	
	//The prefab the menu option text will use
	public GameObject guiTextObject;
	
	//The current menu option
	public int currentMenuSelection;
	
	//Audio effects for selecting a menu option and confirming the selection
	public AudioClip changeSelectionSFX;
	public AudioClip confirmSelectionSFX;
	
	//Timer for displaying the fade effect
	private float currentDisplayTimer;
	private float maxDisplayTimer;
	
	//A copy of the menu option text
	private GameObject guiTextClone;
	
	//A copy of the menu titles
	private GameObject menuTitleClone1;
	private GameObject menuTitleClone2;
	private GameObject menuTitleClone3;
	
	//a copy of copyright text
	private GameObject copyrightClone;

	//Display variables
	private GameObject brightDisplay ;
	
	//Array to store menu item positions
	private Vector3[] helpMenuItemPositions;
	
	//x and y menu offsets per menu item, and the different menu sections
	private float helpMenuXOffset = 0f;
	private float helpMenuYOffset = 0f;
	
	//Display variables
	private GameObject musicVolDisplay ;

	
	//Texture that will be displayed on the background of the help menu
	public GUITexture backgroundTextureObject;
	private GUITexture backgroundTextureObjectClone;
	
	//The first x and y position for the displayed text
	float xPos ;
 float yPos = 0.55f;
 float xOffset;
 float yOffset = 0.06f;
 float xScale = 0.09f;
 float yScale = 0.09f;
 float zScale = 1;

 float selectedScale = 1.10f;
 	float inputDelay = 0.05f;
 	public float inputTimer;

	//The total number of menu options
	int numberOfOptions;
	
	int previousSelection;
	
	/// <summary>
	/// These assignments replace the field initializers; 640x400 is the layout size OnGUI scales
	/// from.
	/// </summary>
	public MainMenuNew() {
		xPos = 0.5f;
		yPos = 0.55f;
		yOffset = 0.06f;
		xScale = 0.09f;
		yScale = 0.09f;
		zScale = 1;
		selectedScale = 1.10f;
		inputDelay = 0.05f;
		brightnesshighest = 80;
		musicVolhighest = 1;
		originalWidth = 640;
		originalHeight = 400;
	}
		
	//Whether to pause the game
	bool paused;
	
	//Control Screen Brightness with mainmenu slider
	float brightness ;
	public float brightnesshighest ;
	UnityEngine.Color32 ambientColor;
	
	//Increase/Decrease sfx/bgm volume
	float musicVol ;
	public float musicVolhighest;
	
	//Screen scaling
	float originalWidth;
	float originalHeight;
	UnityEngine.Vector3 scale;

	//show brightness meter
	bool brightnessSliderShow ;
	
	//Store original volume;
	float curVolume ;
	
	//Cameras
	Camera MainCamera ;
	Camera CreditsCam ;

	public GUISkin skin;

	public virtual void Start () {
		
		Screen.showCursor = false; 
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		
		//Objects that will be created
		CreateObjects();
		
		//Store original volume
		curVolume = audio.volume;
		audio.Play();

		// Defaults to half the top value, e.g. 80 gives 40, until Update reads a saved preference.
		brightness = brightnesshighest/2;

		if(!(PlayerPrefs.HasKey("musicVol"))) {
		musicVol = PlayerPrefs.GetFloat("musicVol",0.4f);
		}
	}

	public virtual void Update () {

		// Ambient is set before the preference is read, so a new value shows a frame later. At 80
		// each channel is 80/255, about 0.31; alpha clamps to opaque.
		ambientColor = new Color(brightness / 255, brightness / 255, brightness / 255, 255f);
		RenderSettings.ambientLight = ambientColor;
		brightness = PlayerPrefs.GetFloat("brightness",brightness);	
		musicVol = PlayerPrefs.GetFloat("musicVol",musicVol);
			
		//Process menu selection
		HandleInput();
		
	}
	
	/*O8===============================================O8
		Function CreateObjects(): Creates the GUI text
			that is displayed in the menu.
		O8===============================================O8*/
	public virtual void CreateObjects () {
		
		//Create the GUIText the text for the menu options will use
		if(guiTextObject)
			guiTextClone = ((GameObject)(Instantiate(guiTextObject)));
		
	if(guiTextClone)
		{
            //Create the copyright text
	       	copyrightClone = ((GameObject)(Instantiate(guiTextClone, Vector3.zero, Quaternion.identity)));
			copyrightClone.gameObject.name = "GUITextObject(Clone): copyrightClone";
			copyrightClone.transform.position = new Vector3(0.5f,0.055f,1f);
			copyrightClone.guiText.text = "copyright 2016";
			copyrightClone.transform.localScale = new Vector3(0.025f,0.027f,1f);
			copyrightClone.guiText.color = Whitecolor;
			copyrightClone.SetActive(true);

		}
		
		//The number of menu options is equal to the number of items in the menuDescriptions array
		numberOfOptions = menuDescriptions.Length;
		
		//By default the menu selection will be on the last option so we subtract 1
		previousSelection = numberOfOptions - 1;
		
		//Create enough menu spaces for all the menu options
		menuOptions = new GameObject[numberOfOptions];
		
		for(int i = 0; i < numberOfOptions; i++)
		{
			//Create a copy of the menu option
			menuOptions[i] = ((GameObject)(Instantiate(guiTextClone)));
			
			//Give the menu option a suitable name and position
			menuOptions[i].gameObject.name = "GUITextObject(Clone): " + menuDescriptions[i];
			// Unselected items sit at z 2, and the highlighted one moves to 1.5.
			menuOptions[i].transform.position = new Vector3(xPos, yPos, 2f);
			
			//Scale the menu options appropriately
			menuOptions[i].transform.localScale = new Vector3(xScale, yScale, zScale);
			
			//Display the menu option text
			menuOptions[i].guiText.text = menuDescriptions[i];
			menuOptions[i].guiText.color = Whitecolor;
			menuOptions[i].SetActive(true);
			
			//Update the positions for the menu options
			xPos = xPos + xOffset;
			// Items step down by yOffset: 0.55, 0.49, 0.43. With xOffset left at 0 they form one
			// column. xPos and yPos keep the shifted values.
			yPos = yPos - yOffset;
		}
		
		//Create the GUIText for the brightness display
		brightDisplay = ((GameObject)(Instantiate(guiTextClone, new Vector3(0, 0, 0), Quaternion.identity)));
		brightDisplay.gameObject.name = "GUITextObject(Clone): Brightness";
		// Both displays share this spot, and OnGUI shows at most one, matching the selection.
		brightDisplay.transform.position = new Vector3(0.6f, 0.24f, 1f);
		brightDisplay.guiText.color = Yellowcolor;
		brightDisplay.guiText.text = brightness.ToString();
		
	
		//Create the GUIText for the music volume display
		musicVolDisplay = ((GameObject)(Instantiate(guiTextClone, new Vector3(0, 0, 0), Quaternion.identity)));
		musicVolDisplay.gameObject.name = "GUITextObject(Clone): Music Volume";
		musicVolDisplay.transform.position = new Vector3(0.6f, 0.24f, 1f);
		musicVolDisplay.guiText.color = Yellowcolor;
		musicVolDisplay.guiText.text = musicVol.ToString();
		
		//We are now finished with the original guiTextObject, so we can disable it
		guiTextObject.SetActive( false );
		guiTextClone.SetActive(false);
		
	}
	
	public virtual IEnumerator CleanupObjects () {
		
		yield return new WaitForSeconds(1);
		foreach(GameObject menuOption in menuOptions)
		{
			Destroy(menuOption);
		}
		Destroy(backgroundTextureObjectClone);
		Destroy(menuTitleClone1);
		Destroy(menuTitleClone2);
		Destroy(menuTitleClone3);
		Destroy(copyrightClone);
		Destroy(guiTextClone);
		
		//Clean up display objects
		Destroy(brightDisplay);
		Destroy(musicVolDisplay);
		
		yPos = 0.65f;
		currentMenuSelection = 0;
		
		//restore old volume
		audio.volume = curVolume ;
	}
	
	/*O8===============================================O8
		Function HandleInput(): Handles input for navigating the menu
		O8===============================================O8*/
	public virtual bool HandleInput () {
		brightnessSliderShow = false ;
		brightness = PlayerPrefs.GetFloat("brightness",brightness);
		// inputDelay counts down by inputTimer per second. A 0.4 delay lasts 0.4 s at inputTimer 1
		// and 0.2 s at 2. At 0, input is never read, as the delay starts at 0.05.
		if(inputDelay <= 0)
		{
			float vertical = 0;
			float horizontal = 0;
			vertical = Input.GetAxis("Vertical");
			horizontal = Input.GetAxis("Horizontal");
			
		
			//If the user presses the arrow key down move the menu selection
			if(Input.GetKey(KeyCode.DownArrow) || vertical > 0.80f || Input.GetAxis("Dpad Vert") == -1)//1f / -1f (up/down) are reversed for some reason
			{
				// Moving past either end wraps around, e.g. down from the last option goes to 0.
				if(currentMenuSelection < (numberOfOptions - 1))
					currentMenuSelection++;
				else
					currentMenuSelection = 0;
				
				//Add a delay so the selection doesn't go too quickly
				inputDelay = 0.4f;
				audio.PlayOneShot(changeSelectionSFX);
			}
			//If the user presses the arrow key up move the menu selection
			else if(Input.GetKey(KeyCode.UpArrow) || vertical < -0.80f || Input.GetAxis("Dpad Vert") == 1)//1f / -1f (up/down) are reversed for some reason
			{
				if(currentMenuSelection > 0)
					currentMenuSelection--;
				else
					currentMenuSelection = (numberOfOptions - 1);
				
				//Add a delay so the selection doesn't go too quickly
				inputDelay = 0.4f;
				audio.PlayOneShot(changeSelectionSFX);
			}
			// Options are recognised by their description text, so these strings must match
			// menuDescriptions exactly.
			if (menuDescriptions[currentMenuSelection] == "Brightness")
			{
		
				
				// One step per 0.1 s delay; keys stop at 0 and at brightnesshighest.
				if ((Input.GetButton("Move Right") ||  horizontal > 0.8f || Input.GetAxis("Dpad Hor") == 1) && brightness < brightnesshighest)

				{
						inputDelay = 0.1f;
					brightness +=1; 
					audio.PlayOneShot(changeSelectionSFX);
				}
				
				else if ((Input.GetButton("Move Left") || horizontal < -0.8f || Input.GetAxis("Dpad Hor") == -1) && brightness > 0)

				{
						inputDelay = 0.1f;
						brightness -=1;
					audio.PlayOneShot(changeSelectionSFX);
				}
		
			// Shown as a percentage: 40 of 80 displays 50.
			brightDisplay.guiText.text = ((brightness / brightnesshighest) * 100).ToString("F0");
			}
			
			if (menuDescriptions[currentMenuSelection] == "Music Volume")
			{
		
				
				// Steps of 0.1. Keys stop lowering once musicVol is 0.1 or less, while the OnGUI
				// slider can still reach 0.
				if ((Input.GetButton("Move Right") ||  horizontal > 0.8f || Input.GetAxis("Dpad Hor") == 1) && musicVol < musicVolhighest)

				{
						inputDelay = 0.2f;
					musicVol +=0.1f; 
					audio.PlayOneShot(changeSelectionSFX);
				}
				
				else if ((Input.GetButton("Move Left") || horizontal < -0.8f || Input.GetAxis("Dpad Hor") == -1) && musicVol > 0.1f)

				{
						inputDelay = 0.2f;
						musicVol -=0.1f;
					audio.PlayOneShot(changeSelectionSFX);
				}
		
			// Shown on a 0 to 10 scale: 0.4 of 1 displays 4.
			musicVolDisplay.guiText.text = ((musicVol / musicVolhighest) * 10).ToString("F0");
			}

			//If the user presses the fire button
			if(Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Return))
			{
				// A move made earlier this frame has already changed the selection, so that option
				// is the one confirmed.
				audio.PlayOneShot(confirmSelectionSFX);
				inputDelay = 0.15f;
				return ConfirmSelection();
			}
			
			//if the previous and current selections are not equal detach the menu selection from the menu
			if(previousSelection != currentMenuSelection && menuOptions[previousSelection] != null)
			{
				menuOptions[previousSelection].guiText.color = Whitecolor;
				menuOptions[previousSelection].transform.localScale = new Vector3(xScale, yScale, 1f);
				menuOptions[previousSelection].transform.position = new Vector3(menuOptions[previousSelection].transform.position.x, menuOptions[previousSelection].transform.position.y, 2);
				previousSelection = currentMenuSelection;
			}
			else	{
				// An unchanged selection, or an old item already destroyed, skips the highlight
				// below.
				return true;
			}
			
			//Attach the selection to the current selection
			menuOptions[currentMenuSelection].guiText.color = Yellowcolor;
			menuOptions[currentMenuSelection].transform.localScale = new Vector3(xScale * selectedScale, xScale * selectedScale, 1f);
			
			menuOptions[currentMenuSelection].transform.position = new Vector3(menuOptions[currentMenuSelection].transform.position.x, menuOptions[currentMenuSelection].transform.position.y, 1.5f);
		}
		else
		{
			inputDelay -= inputTimer * Time.deltaTime;
		}
		return true;
	}
	
	/*O8===============================================O8
		Function ConfirmSelection(): Handles input for confirming the menu selection.
		O8===============================================O8*/
	public virtual bool ConfirmSelection () {
		
	
		string selectedMenuOption ;
				
		//If the current selection matches the text provided change screens based on the selection
		if(menuOptions[currentMenuSelection])
			selectedMenuOption = menuOptions[currentMenuSelection].guiText.text;
		else {
			// If the option object is gone, the choice falls back to Adventure.
			selectedMenuOption = "Adventure";
		}
		
		switch(selectedMenuOption)
		{
			case "Adventure": 
				
				print("Adventure WAS SELECTED");
				// The world map loads only when this preference holds the string True; otherwise
				// the intro story plays.
				if (PlayerPrefs.GetString("The Lonely Journey" + " - Finshed = ") == "True"){
				StartCoroutine(loadLevelWorldMap());
					}else {
				StartCoroutine(loadIntroStory());}
				break;

			case "Credits": 
				print("Credits WAS SELECTED");
				StartCoroutine(loadCreditsFade());
				break;
			
			case "Quit": 
				print("QUIT WAS SELECTED");
				
				MainCamera.SendMessage("fadeOut");
				StartCoroutine(CleanupObjects());
				// Quit is called at once rather than after the fade, and has no effect in the
				// editor.
				Application.Quit();
				break;
			// Brightness, Music Volume and other unlisted options do nothing on confirm.
			default: return true;
		}
		return false;
	}
	
	public virtual void OnGUI(){
		GUI.skin = skin;

		// This maps the 640x400 layout to the screen, e.g. 1280x800 gives a scale of 2 on both
		// axes.
		scale.x = Screen.width/originalWidth;
        scale.y = Screen.height/originalHeight;
        scale.z = 1;
        
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
	

	
			if (menuDescriptions[currentMenuSelection] == "Brightness")
			{
				// The slider is fed the field, so key changes from HandleInput are saved here too;
				// Update reads the saved value back.
				brightness = GUI.HorizontalSlider(new Rect(270,300,100,25),brightness,0.0f,brightnesshighest);
				brightDisplay.SetActive(true);
				PlayerPrefs.SetFloat("brightness", brightness);
			}
			else if (brightDisplay) {											
					brightDisplay.SetActive(false);}
		
		
			if (menuDescriptions[currentMenuSelection] == "Music Volume")
			{
				musicVol = GUI.HorizontalSlider(new Rect(270,300,100,25),musicVol,0.0f,musicVolhighest);
				musicVolDisplay.SetActive(true);
				PlayerPrefs.SetFloat("musicVol", musicVol);
			}
			else if (musicVolDisplay) {											
					musicVolDisplay.SetActive(false);}
		
	
	}
	public virtual IEnumerator loadLevelWorldMap () {
		MainCamera.SendMessage("fadeOut");
					yield return new WaitForSeconds(1);
					// LoadLevel switches scenes at the end of the frame, so the Save after it
					// still runs.
					Application.LoadLevel(2);
					PlayerPrefs.Save();
    }
    
  	public virtual IEnumerator loadIntroStory () {
		MainCamera.SendMessage("fadeOut");
					yield return new WaitForSeconds(1);
					Application.LoadLevel("Candlelight Intro Story");
					PlayerPrefs.Save();
    }
    
    public virtual IEnumerator loadCreditsFade () {
		MainCamera.SendMessage("fadeOut");
					yield return new WaitForSeconds(1);
					StartCoroutine(CleanupObjects());
				Application.LoadLevel("Credits");
				PlayerPrefs.Save();
    }
}
