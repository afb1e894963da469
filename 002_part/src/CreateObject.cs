/*
 * Dispenses copies of a prefab when the player presses Burn inside its trigger, and keeps each
 * spawned copy in itemsListArray so at most maxSize exist at once. OnTriggerStay first prunes
 * destroyed copies and shows the button hint while there is room. On Burn it dispenses if the
 * spawn spot is free. OnTriggerExit hides the hint and rearms both the hint and the button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreateObject : MonoBehaviour
{

public GameObject @object;
public float delayTime;
public int maxSize = 1;


GameObject objectClone;

public Texture keyboardButton;
public Texture xboxButton;
public Texture PS4Button;
Texture button;
GUIText Clone1;
GUIText Clone2;
GUITexture Clone3;
GUITexture Clone4;
Transform hint;
Transform maxNum;
Transform model;
GameObject player; 
 Player playerScript;
bool audioPlayed;
bool messageDisplayed;
bool buttonPressed;
public int layerMask = 268435456;
public List<GameObject> itemsListArray;

public virtual void Start (){
		
	player = GameObject.Find("Player");
	playerScript = (Player)player.GetComponent("Player");

		hint = transform.FindChild("Hint 3D");
	hint.renderer.enabled = false;
		model = transform.FindChild("Dispenser");
	
	if(transform.name == "Crate Dispenser"){
		maxNum = transform.FindChild("Max Number");
		((TextMesh) maxNum.GetComponent(typeof(TextMesh))).text = maxSize.ToString();
	}
	
	
	button = xboxButton;
	// Inverting the inspector mask makes the spawn-spot check consider every layer except those
	// set in it.
	layerMask = ~layerMask;
}

public virtual IEnumerator OnTriggerStay( Collider  hit  ){

for (int i=itemsListArray.Count-1; i>-1; i--) {  // run through the list from end to front
    // Destroyed objects compare equal to null in Unity, and walking backwards keeps RemoveAt from
    // skipping entries.
    if (itemsListArray[i] == null) itemsListArray.RemoveAt(i);
}

	// Count <= maxSize-1 means there is room for one more; with maxSize 1, that holds only when
	// the list is empty.
	if(hit.gameObject.name == "Player" && Clone1 == null && !messageDisplayed && itemsListArray.Count <= maxSize-1){
		messageDisplayed = true;
		hint.renderer.enabled = true;

		if(playerScript.keyboardInput)
		hint.renderer.material.mainTexture = keyboardButton;
	if(!playerScript.keyboardInput)
	hint.renderer.material.mainTexture = button;
	}
	
	if(hit.gameObject.name == "Player" && Input.GetButton ("Burn") && !buttonPressed){
	if(Physics.CheckSphere(new Vector3(transform.position.x,transform.position.y,transform.position.z-2), 0.1f, layerMask) == false && itemsListArray.Count <= maxSize - 1){
			// This is set before the wait, so later physics-step calls during delayTime do not
			// spawn again; only OnTriggerExit clears it.
			buttonPressed = true;
			hint.renderer.enabled = false;
			model.transform.animation.Play();
			audio.Play();
			particleSystem.Play();

			yield return new WaitForSeconds(delayTime);
			itemsListArray.Add((GameObject)Instantiate(@object,new Vector3(transform.position.x,transform.position.y - 0.5f,transform.position.z-2), Quaternion.identity));
			audio.Play();
		if(audioPlayed == false)
		audioPlayed = true;
		audioPlayed= false;
		}
	}
	}

	public virtual void OnTriggerExit (){
	hint.renderer.enabled = false;
	messageDisplayed = false;
	buttonPressed = false;

	}

}
