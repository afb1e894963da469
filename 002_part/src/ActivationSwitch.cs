/*
 * Lets the player switch a group of up to six linked objects on or off, either by pressing Burn
 * inside this trigger or by a "Bullet(Clone)" entering it. The current state comes from the
 * activate flag on object1's activateObject component. When that flag is set, turnOff runs;
 * otherwise turnOn runs. Both coroutines play the same cutscene: they freeze the player, slow the
 * camera and aim it at object1, send activateNo or activateYes to every assigned object, then
 * return the camera to the player and restore control. The camera offset captured in Start is what
 * each sequence restores.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ActivationSwitch : MonoBehaviour {
	
	public float transitionTime = 2.5f;
	public AudioClip activeSound;
	
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;
	public GameObject object5;
	public GameObject object6;
	
	/// <summary>
	/// X offset the camera uses while it looks at object1. The camera's current y and z offsets are
	/// kept.
	/// </summary>
	public int offSET;
	
	private Transform flame;
	
	public Texture pcButton;
	public Texture xboxButton;
	public Texture PS4Button;
	private Texture button;
	

	
	private Camera MainCamera;
	private GameObject player;
	
	/// <summary>
	/// Each sequence sets this to true, and only trigger enter or exit clears it. A Burn press
	/// therefore toggles at most once per visit to the trigger.
	/// </summary>
	private bool buttonPressed = false;
	private bool playerInTrigger;
	/// <summary>
	/// Blocks fireball toggles while a sequence is running. The Burn path checks buttonPressed
	/// instead.
	/// </summary>
	private bool sequenceRunning;
	
	private Player playerScript;
	private CameraAttributes camMainScript;
	private activateObject objectScript;
	private Transform hint;
	
	/// <summary>
	/// Captured once in Start, before any sequence changes the camera, and written back at the end
	/// of each sequence.
	/// </summary>
	private Vector3 camOffset;
	private float camRotY;
	
	
	public virtual void Start (){
		flame = transform.FindChild("Flame");
		hint = transform.FindChild("Hint 3D");
		hint.renderer.enabled = false;
		
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
		player = GameObject.Find ("Player");  
		
		playerScript = (Player)player.GetComponent("Player");
		camMainScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes");
		// Only object1 is queried for state, so object1 must be assigned and must carry
		// activateObject. The camera steps in both sequences also use object1's transform.
		objectScript = (activateObject)object1.GetComponent("activateObject");
		
		camRotY = camMainScript.camRotation.y;
		camOffset = camMainScript.offset;
		
		button = xboxButton;
	}
	
	public virtual void  Update (){
		if (playerInTrigger == true){
			if (Input.GetButtonDown("Burn")){
				if (buttonPressed == false){
					if (objectScript.activate == true){
						StartCoroutine(turnOff());
					}
					
					else if (objectScript.activate == false){
						StartCoroutine(turnOn());
					}
				} 
			}
		}

	}
	
	public virtual void OnTriggerEnter (Collider hit  ){
		if (hit.gameObject.name == "Player"){
			hint.renderer.enabled = true;
			playerInTrigger = true;
			buttonPressed = false;
			
			// Shows the keyboard icon for keyboard players. Everyone else gets the texture stored
			// in button.
			if (playerScript.keyboardInput == true){
				hint.renderer.material.mainTexture = pcButton;
			}
			
			
			if (playerScript.keyboardInput == false){
				
				hint.renderer.material.mainTexture = button;
			}
			
		}
		
		// A fireball toggles the switch even when the player is not in the trigger.
		if (hit.gameObject.name == "Bullet(Clone)" && sequenceRunning == false){ 
			if (objectScript.activate == false){
					StartCoroutine(turnOn());
				}
				
			else if (objectScript.activate == true){
					StartCoroutine(turnOff());
				}	
			}
	}
	
	public virtual void OnTriggerExit (Collider hit  ){
		if (hit.gameObject.name != "Player") return;
		hint.renderer.enabled = false;
		playerInTrigger = false;
		buttonPressed = false;
	}

	
	public virtual IEnumerator turnOff (){
		buttonPressed = true;
		sequenceRunning = true;
		hint.renderer.enabled = false;
		// With looping off, the flame particles already emitted play out instead of vanishing at
		// once.
		flame.transform.particleSystem.loop = false;
		flame.transform.light.enabled = false;
		
		
		// Player input and damage stay disabled for the whole cutscene and are restored at its
		// end.
		playerScript.GameOver = true;
		playerScript.CanJump = false; 
		playerScript.CanDamage = false;

		yield return new WaitForSeconds(1.5f);
		// Multiplying smoothTime by 4 here and dividing it by 4 later must stay paired. For
		// example, 0.3 becomes 1.2 for the pan and then 0.3 again.
		camMainScript.smoothTime = camMainScript.smoothTime*4;
		camMainScript.target = object1.transform;
		camMainScript.offset = new Vector3(offSET, camMainScript.offset.y, camMainScript.offset.z);
		
		yield return new WaitForSeconds(1);
		// The extra object slots may be left empty, so each one is null-checked before the message
		// is sent.
		if (object1 != null){
			object1.SendMessage("activateNo", true);
			}
		
		if (object2 != null){
			object2.SendMessage("activateNo", true);
			}
		if (object3 != null){
			object3.SendMessage("activateNo", true);
			}
		if (object4 != null){
			object4.SendMessage("activateNo", true);
			}	
		if (object5 != null){
			object5.SendMessage("activateNo", true);
			}
		if (object6 != null){
			object6.SendMessage("activateNo", true);
			}	
		
		// With the default transitionTime of 2.5, the whole sequence lasts 1.5 + 1 + 2.5 + 1.5 =
		// 6.5 seconds.
		yield return new WaitForSeconds(transitionTime);

		camMainScript.target = player.transform;
		camMainScript.offset = camOffset;
		
		yield return new WaitForSeconds(1.5f);
		camMainScript.smoothTime = camMainScript.smoothTime/4;
		playerScript.GameOver = false;
		playerScript.CanJump = true; 
		playerScript.CanDamage = true;
		sequenceRunning = false;
		
		// The hint is shown again at the end of turnOff. turnOn leaves it hidden.
		hint.renderer.enabled = true;
		}
		
	public virtual IEnumerator turnOn (){
		buttonPressed = true;
		sequenceRunning = true;
		hint.renderer.enabled = false;
		
		// Plays through this object's own AudioSource.
		audio.PlayOneShot(activeSound);
		
		// Turning looping back on and calling Play restarts the flame that turnOff let run out.
		flame.transform.particleSystem.loop= true;
		
		flame.transform.particleSystem.Play();
		flame.transform.light.enabled = true;
		
		playerScript.GameOver = true;
		playerScript.CanJump = false; 
		playerScript.CanDamage = false;
		
		yield return new WaitForSeconds(1.5f);
		camMainScript.smoothTime = camMainScript.smoothTime*4;
		camMainScript.target = object1.transform;
		camMainScript.offset = new Vector3(offSET, camMainScript.offset.y, camMainScript.offset.z);
		
		yield return new WaitForSeconds(1);
		if (object1 != null){
			object1.SendMessage("activateYes", true);
			}
		
		if (object2 != null){
			object2.SendMessage("activateYes", true);
			}
		if (object3 != null){
			object3.SendMessage("activateYes", true);
			}
		if (object4 != null){
			object4.SendMessage("activateYes", true);
			}	
		if (object5 != null){
			object5.SendMessage("activateYes", true);
			}
		if (object6 != null){
			object6.SendMessage("activateYes", true);
			}
		
		yield return new WaitForSeconds(transitionTime);

		camMainScript.target = player.transform;
		camMainScript.offset = camOffset;
		yield return new WaitForSeconds(1.5f);
		
		camMainScript.smoothTime = camMainScript.smoothTime/4;
		playerScript.GameOver = false;
		playerScript.CanJump = true; 
		playerScript.CanDamage = true;
		sequenceRunning = false;
		
		}
	}
