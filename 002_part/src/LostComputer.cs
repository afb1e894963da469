/*
 * Lets the player spawn up to two copies of @object in total. While the player stays in the
 * trigger, the button hint appears once per visit. Pressing Burn spawns the next copy beside this
 * object and updates the clock texture. buttonPressed allows one spawn per visit, and
 * OnTriggerExit clears it, so a second spawn needs the player to leave and come back.
 */
using UnityEngine;

[System.Serializable]

public class LostComputer : MonoBehaviour {
	
	public GameObject @object;
	private GameObject objectClone;
	private int objectLimit;
	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public Texture keyboardButton;
    public Texture xboxButton;
    public Texture PS4Button;
    
    private Texture button;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture Clone3;
	private GUITexture Clone4;
	private Transform hint;
	public Vector3 hintPos;
	public Vector3 hintSize;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	public Texture clock1Texture;
	public Texture clock0Texture;
	
	private GameObject player;
	private Player playerScript;
	private GameObject clock;
	private GameObject MainCamera;
	private CameraShake shakeScript;
	private bool audioPlayed;
	private bool messageDisplayed;
	private bool buttonPressed;

	public virtual void Start () {
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		clock = GameObject.Find("Lost Clock");
		
		hint = transform.FindChild("Hint 3D");
		
		hint.renderer.enabled = false;
		
		MainCamera = GameObject.FindWithTag("MainCamera");
		shakeScript = (CameraShake)MainCamera.GetComponent("CameraShake");
        
        button = xboxButton;
	}

	public virtual void OnTriggerStay (Collider hit) {
		// messageDisplayed shows the hint only once per visit, and it is not shown after both
		// copies have been spawned.
		if(hit.gameObject.name == "Player" && Clone1 == null && !(messageDisplayed) && objectLimit < 2)
		{
			messageDisplayed = true;
			
			hint.renderer.enabled = true;
            
            if(playerScript.keyboardInput)
                hint.renderer.material.mainTexture = keyboardButton;
            
            if(!playerScript.keyboardInput)
                hint.renderer.material.mainTexture = button;
		}
				
		// GetButton is true for as long as Burn is held, but buttonPressed stops a second spawn in
		// the same visit.
		if(hit.gameObject.name == "Player" && Input.GetButton("Burn") && !buttonPressed && objectLimit < 2)
		{
			hint.renderer.enabled = false;
			// The first copy goes 1.5 left of this object and the second 1.5 right, both 1 unit
			// lower in z.
			if(objectLimit == 0){
				clock.renderer.material.mainTexture = clock1Texture;
				Instantiate(@object, new Vector3(transform.position.x - 1.5f, transform.position.y, transform.position.z - 1), transform.rotation);
			}
			if(objectLimit == 1){
				clock.renderer.material.mainTexture = clock0Texture;
				Instantiate(@object, new Vector3(transform.position.x + 1.5f, transform.position.y, transform.position.z - 1), transform.rotation);
			}
			// Once objectLimit reaches 2, neither the hint nor the spawn branch runs again.
			objectLimit++;
			audio.Play();
			MainCamera.transform.animation.Play();
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(Clone3);
			buttonPressed = true;
			if(!audioPlayed){
				audioPlayed = true;
			}
			audioPlayed = false;
		}
	}
	
	/// <summary>
	/// Without a collider parameter, this runs whenever any collider leaves, which resets the hint
	/// and the press state.
	/// </summary>
	public virtual void OnTriggerExit () {
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		hint.renderer.enabled = false;
		messageDisplayed = false;
		buttonPressed = false;
	}
}
