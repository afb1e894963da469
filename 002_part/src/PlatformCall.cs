/*
 * Call box that, while the player stands in its trigger and holds Burn, sets the linked MovePlat's
 * Switch flag and plays a sound. The object's own name picks the value: "Call Box 1" sends true
 * and "Call Box 2" sends false. Entering shows the "Hint 3D" child with a keyboard or controller
 * texture, and leaving hides it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlatformCall : MonoBehaviour
{
	public GameObject platform;
	private MovePlat platformScript;
	
	public string messageText1;
	public string messageText2;
	
	public GUIText message1;
	public GUIText message2;
	
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	
	public AudioClip activeSound;
	
	private GUIText Clone1;
	private GUIText Clone2;
	
	private GUITexture Clone3;
	private GUITexture Clone4;
	private GUITexture hintClone;
	
	private bool buttonPressed = false;
	private bool playerInTrigger = false;
	
	private Transform hint;
	
	private GameObject player;
	private Player playerScript;

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		platformScript = platform.GetComponent("MovePlat") as MovePlat;
		button = xboxButton;
	}
	
	public virtual void Update()
	{	
		// GetButton is true on every frame Burn is held, so buttonPressed keeps new coroutines
		// from starting until platSwitch clears it.
		if(playerInTrigger == true &&  Input.GetButton ( "Burn" ) && buttonPressed == false)
		{			
			if(transform.name == "Call Box 1")
				StartCoroutine(platSwitch(true));
			
			else if(transform.name == "Call Box 2")
				StartCoroutine(platSwitch(false));
		}
	}
	
	public virtual void OnTriggerEnter ( Collider hit   ){
		
		if(hit.gameObject.name == "Player" && Clone1 == null)
		{
			playerInTrigger = true;
			hint.renderer.enabled = true;
			
			if(playerScript.keyboardInput == true)
				hint.renderer.material.mainTexture = keyboardButton;
			
			if(playerScript.keyboardInput == false)
				hint.renderer.material.mainTexture = button;
				
		}
	}
	
	/// <summary>
	/// Sets buttonPressed first so the next Update cannot start a second switch; the 0.3 s wait is
	/// the lockout while Burn stays held.
	/// </summary>
	public virtual IEnumerator platSwitch ( bool switchIt   ){
		buttonPressed = true;
		audio.PlayOneShot(activeSound);
		platformScript.Switch = switchIt;
		
		yield return new WaitForSeconds(0.3f);
		buttonPressed = false;
	}
	
	/// <summary>
	/// Takes no collider, so any collider leaving clears playerInTrigger and hides the hint.
	/// </summary>
	public virtual void OnTriggerExit (){
		
		playerInTrigger = false;
			
		hint.renderer.enabled = false;
		
		Destroy(Clone1);
		Destroy(Clone2);
		Destroy(Clone3);
		Destroy(Clone4);
		Destroy(hintClone);
		
	}
}
