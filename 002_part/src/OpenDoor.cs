/*
 * Unlocks a door only when all three torch objects report OpenChest true. When the player enters
 * and the torches are ready, the door is only marked opened. Otherwise, while Clone1 is null, the
 * locked sound plays twice, 0.25 s apart. Leaving the trigger destroys the message and hint
 * clones.
 */
using UnityEngine;
using System.Collections;

public class OpenDoor : MonoBehaviour 
{
	
	public AudioClip doorLocked;
	
	public string messageText1;
	public string messageText2;
	public string messageText3;
	public string messageText4;
	public GUIText message1;
	public GUIText message2;
	GUIText Clone1;
	GUIText Clone2;
	public GUITexture hintBackground;
	GUITexture hintClone;
	
	bool doorOpened = false;
	
	GameObject torch1;
	GameObject torch2;
	GameObject torch3;
	
	TorchLight torch1Script;
	TorchLight torch2Script;
	TorchLight torch3Script;
	
	public void Start () 
	{
		torch1 = GameObject.Find("torch1");
		torch2 = GameObject.Find("torch2");
		torch3 = GameObject.Find("torch3");
		
		// The torch objects must exist and carry a TorchLight, or later trigger checks fail.
		torch1Script = (TorchLight) torch1.GetComponent(typeof(TorchLight));
		torch2Script = (TorchLight) torch2.GetComponent(typeof(TorchLight));
		torch3Script = (TorchLight) torch3.GetComponent(typeof(TorchLight));
	}
	
	public IEnumerator OnTriggerEnter (Collider hit) 
	{
		// Once doorOpened is set, neither branch runs again.
		if(hit.gameObject.name ==  "Player" && doorOpened == false && torch1Script.OpenChest == true && torch2Script.OpenChest == true && torch3Script.OpenChest == true){
			doorOpened = true;
		}
		
		else if(hit.gameObject.name ==  "Player" && Clone1 == null && doorOpened == false)
		{
			audio.PlayOneShot(doorLocked, 0.5f);
			yield return new WaitForSeconds(0.25f);
			audio.PlayOneShot(doorLocked, 0.5f);
		}
	}
	
	public void OnTriggerExit () 
	{
		Destroy (Clone1);
		Destroy (Clone2);
		Destroy (hintClone);
	}
	
}
