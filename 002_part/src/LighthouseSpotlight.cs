/*
 * Makes a sweeping spotlight that can spot the player. When the player enters the beam unhidden,
 * the sweep freezes and the texture changes. One second later it plays a sound and sets
 * playerInTrigger. Update sends activateYes to each assigned object on that change and activateNo
 * when the flag clears. After the player leaves, turnOff waits one second and resumes the sweep
 * unless the player came back unhidden.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class LighthouseSpotlight : MonoBehaviour {
	
	public float lightSpeed = 1;
	public GameObject bullet;
	private GameObject bulletClone;
	private bool playerInTrigger;
	private bool playerInLight;
	public Texture spottedTexture;
	private Texture originalTexture;
	public Texture foundTexture;
	private bool itIsOn;
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;
	public GameObject object5;
	public GameObject object6;
	
	private GameObject player;
	private Player playerScript;
	private activateObject objectScript;
	
	// Use this for initialization
	public virtual void Start () {
		
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		objectScript = (activateObject)object1.GetComponent("activateObject");
		
		originalTexture = transform.renderer.material.mainTexture;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// itIsOn makes this edge-triggered: messages go out once per change, not every frame.
		if(playerInTrigger && !itIsOn)
		{
			itIsOn = true;
			if(object1 != null)
				object1.SendMessage("activateYes", true);
	
			if(object2 != null)
				object2.SendMessage("activateYes", true);
	
			if(object3 != null)
				object3.SendMessage("activateYes", true);
	
			if(object4 != null)
				object4.SendMessage("activateYes", true);
	
			if(object5 != null)
				object5.SendMessage("activateYes", true);
	
			if(object6 != null)
				object6.SendMessage("activateYes", true);
		}
		else if(playerInTrigger == false && itIsOn)
		{
			itIsOn = false;
			if(object1 != null)
				object1.SendMessage("activateNo", true);
	
			if(object2 != null)
				object2.SendMessage("activateNo", true);
	
			if(object3 != null)
				object3.SendMessage("activateNo", true);
	
			if(object4 != null)
				object4.SendMessage("activateNo", true);
	
			if(object5 != null)
				object5.SendMessage("activateNo", true);
	
			if(object6 != null)
				object6.SendMessage("activateNo", true);
		}
	}
	
	public virtual void OnTriggerEnter (Collider hit) {
		// Each entry records whether the player is visible, which lets turnOff abort; a hidden
		// player counts as out of the light.
		if (System.Object.ReferenceEquals(hit.gameObject, player)) playerInLight = !(playerScript.Hidden);
		// !playerInTrigger stops a new detection from starting while the player is already
		// spotted.
		if (System.Object.ReferenceEquals(hit.gameObject, player) && !(playerScript.Hidden) && !playerInTrigger) {
			StartCoroutine(turnOn());
		}
	}
	
	public virtual void OnTriggerExit (Collider hit) {
		if (hit.gameObject == player)
			StartCoroutine(turnOff());
	}
	
	public virtual IEnumerator turnOn(){
		// Speed 0 freezes the sweep with the beam on the player.
		animation["Lighthouse Light Animation"].speed = 0;
		transform.renderer.material.mainTexture = spottedTexture;
		yield return new WaitForSeconds(1);
		audio.Play();
		transform.renderer.material.mainTexture = foundTexture;
		playerInTrigger = true;
	}
	
	public virtual IEnumerator turnOff(){
		
		// The light resumes sweeping at lightSpeed one second after the player leaves, unless the
		// player has come back into it unhidden by then.
		playerInLight = false;
		yield return new WaitForSeconds(1);
		if (playerInLight) yield break;
		playerInTrigger = false;
		animation["Lighthouse Light Animation"].speed = lightSpeed;
		transform.renderer.material.mainTexture = originalTexture;
	}
	
}
