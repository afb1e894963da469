/*
 * One-shot activator for a MovePlatTurnOn platform. Start stores the platform's Speed and sets it
 * to 0 so it stays put. While the player is inside, the hint shows a keyboard or controller
 * texture. The first Burn press hides the hint, plays the sound, restores the stored Speed and
 * sets platformActivated.
 */
using UnityEngine;

[System.Serializable]
public class PlatformCallActivate : MonoBehaviour
{
	public GameObject platform;		
	
	public string messageText1;
	public string messageText2;
	
	public GUIText message1;
	public GUIText message2;
	
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	public AudioClip activeSound;
	
	private GameObject player;
	private Player playerScript;
	
	private float originalSpeed;
	
	private GUIText Clone1;
	private GUIText Clone2;
	
	private GUITexture Clone3;
	private GUITexture Clone4;
	private GUITexture hintClone;
	
	private bool buttonPressed = false;
	
	private Transform hint;
	
	private bool inTrigger = false;
	
	private MovePlatTurnOn platformScript;

	public virtual void Start()
	{		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		// Must be read before the zeroing below, or the platform could never get its speed back.
		originalSpeed = (platform.GetComponent(typeof(MovePlatTurnOn)) as MovePlatTurnOn).Speed;
		(platform.GetComponent(typeof(MovePlatTurnOn)) as MovePlatTurnOn).Speed = 0;
		platformScript = platform.GetComponent(typeof(MovePlatTurnOn)) as MovePlatTurnOn;
		
		button = xboxButton;
	}
	
	public virtual void Update()
	{	
		// Runs every frame while the player is inside, so switching input device mid-stay swaps
		// the texture; it stops after the press because buttonPressed stays set.
		if(inTrigger == true && buttonPressed == false)
		{			
			hint.renderer.enabled = true;
			
			if(playerScript.keyboardInput == true)
				hint.renderer.material.mainTexture = keyboardButton;
			
			if(playerScript.keyboardInput == false)
				hint.renderer.material.mainTexture = button;
		}
		
		if(inTrigger == true && Input.GetButton ( "Burn" ) && buttonPressed == false)
		{
			// Nothing here resets buttonPressed, so this component activates the platform only
			// once.
			buttonPressed = true;
			hint.renderer.enabled = false;
			audio.PlayOneShot(activeSound);
			platformScript.Speed = originalSpeed;
			platformScript.platformActivated = true;
		}
	}
	
	public virtual void OnTriggerEnter ( Collider hit   ){
		if(hit.gameObject.name == "Player")
			inTrigger = true;
	}
	
	public virtual void OnTriggerExit (){
		
		inTrigger = false;
		
		hint.renderer.enabled = false;
		
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		Destroy(hintClone);
			
	}
}
