using UnityEngine;
using System.Collections;

/// <summary>
/// Present fight started by entering the trigger. It is won when presentsCollected reaches
/// presentsNeeded, and player death resets it unless already won.
/// </summary>
public class XmasTreeFight : MonoBehaviour {
	
	/// <summary>
	/// Static so presents can add to it without a reference; one count is shared by all instances.
	/// </summary>
	public static int presentsCollected;
	public int presentsNeeded = 20;
	
	
	
	
	public GUISkin customSkin;  //Custom GUI Skin
	public GameObject cannonScript; //Cannon object with script "CannonRotate"
	
	public GameObject guitext;
	public Color Whitecolor;
	
	private float originalWidth = 640f;
	private float originalHeight = 400f;
	
	private Vector3 scale;
	
	private GameObject player;    //Player and player script
	private Player playerScript;
	
		private GameObject titleDisplay; 
	
	private bool fightHasStarted; //For the start of the fight and end of the fight
	private bool fightWon;
	
	// Use this for initialization
	public virtual void Start () {
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
	}
	
	public virtual void OnTriggerEnter(Collider hit){
		if (hit.gameObject.name == "Player" && !fightHasStarted && !fightWon) StartCoroutine(restartFight());
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (playerScript.bIsDead && !fightWon) {
			fightHasStarted = false;
			presentsCollected = 0;
			
			
				
			Destroy(titleDisplay);
		}
		
		
		// Presents picked up in the same step can carry the count past presentsNeeded, so any count
		// at or above it wins.
		if (presentsCollected >= presentsNeeded) {
		
			Destroy(titleDisplay);
			
			fightHasStarted = false;
			fightWon = true;
			
			presentsCollected = 0;
			
		}
		
	}
	
	//GUI
	public virtual void OnGUI () {
		
		GUI.skin = customSkin;
		
		
		// GUI is laid out for 640x400. At 1280x800 the scale is 2, so the bar at 270,350 draws at
		// 540,700.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		
		if (presentsCollected < presentsNeeded && fightHasStarted) {
			
			GUI.HorizontalScrollbar(new Rect(270, 350, 100, 50), 0, presentsCollected, 0.0f, presentsNeeded);
			// titleDisplay exists only after restartFight, which also sets fightHasStarted before
			// this branch can run.
			titleDisplay.SetActive(true);
			
		}
	}
		
	//Start fight
	public virtual IEnumerator restartFight (){
		
		fightHasStarted = true;
		
		
		titleDisplay = Instantiate(guitext, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		titleDisplay.transform.position = new Vector3(0.5f, 0.15f, 1);
		
		
		titleDisplay.guiText.color = Whitecolor;
		titleDisplay.guiText.text = "Presents Collected";
		
		
		// The count is cleared at each start, so pickups from before the fight do not count.
		presentsCollected = 0;

		yield return new WaitForSeconds(2);
	}

}
