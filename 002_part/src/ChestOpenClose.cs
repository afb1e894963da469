/*
 * Shows chest messages when the player enters, choosing the text by whether the map was already
 * found and whether the idols checkmark texture is enabled. The first visit with the idols lit
 * sets the shared static MapFound, plays the open animation, sound and particles, and after one
 * second activates the stained glass. Later lit visits show the third and fourth texts instead.
 * Leaving destroys every message and hint clone.
 */
using UnityEngine;
using System.Collections;

public class ChestOpenClose : MonoBehaviour
{
public static bool MapFound;
public AudioClip ChestOpen;
public AudioClip ChestClose;
public AudioClip MapUI;
public GameObject stainedGlass;

public string messageText1;
public string messageText2;
public string messageText3;
public string messageText4;


public ParticleSystem OpenParticle;

public GUIText message1;
public GUIText message2;
public GUIText message3;

GUIText Clone1;
GUIText Clone2;
GUIText Clone3;

GUITexture hintClone;
GUITexture idolsLit;

public GUITexture hintBackground;

public virtual void Start (){

// MapFound is static, so it is cleared each time a chest starts.
MapFound = false;
idolsLit = GameObject.Find("Checkmark Idols").guiTexture;
}

public virtual IEnumerator OnTriggerEnter ( Collider  hit ){
 if(hit.gameObject.name == "Player" && MapFound && idolsLit.guiTexture.enabled){
	Clone1 = (GUIText)Instantiate(message1);
	Clone1.text = messageText3;

	Clone2 = (GUIText)Instantiate(message2);
	Clone2.text = messageText4;

	if(hintBackground != null)
	hintClone = (GUITexture)Instantiate(hintBackground);

}


// This branch is checked after the found branch, so setting MapFound here does not also show the
// later texts on the same entry.
if(hit.gameObject.name == "Player" && !MapFound && idolsLit.guiTexture.enabled){
	MapFound = true;
	Clone1 = (GUIText)Instantiate(message1);
	Clone1.text = messageText1;

	Clone2 = (GUIText)Instantiate(message2);
	Clone2.text = messageText2;
	if(hintBackground != null)
	hintClone = (GUITexture)Instantiate(hintBackground);

	animation.Play("open");
	AudioSource.PlayClipAtPoint(ChestOpen, new Vector3(0f, 0f, 0f), 0.5f);
	OpenParticle.Play();
	yield return new WaitForSeconds(1);
	stainedGlass.transform.active = true;
	}

// Clone1 is null on first entry and again after OnTriggerExit destroys the clone, so the unlit
// message appears again on every new visit.
if(hit.gameObject.name == "Player" && !MapFound && !idolsLit.guiTexture.enabled && Clone1 == null){
	Clone1 = (GUIText)Instantiate(message1);
	Clone1.text = messageText1;

	Clone2 = (GUIText)Instantiate(message2);
	Clone2.text = messageText2;
	if(hintBackground != null)
	hintClone = (GUITexture)Instantiate(hintBackground);
}
	
}
	
public virtual void OnTriggerExit (){
	if(Clone1) Destroy(Clone1.gameObject);
	if(Clone2) Destroy(Clone2.gameObject);
	if(Clone3) Destroy(Clone3.gameObject);
	if(hintClone) Destroy(hintClone.gameObject);
}
}
