/*
 * Opens a temple door once, when the player enters with all three torches' OpenChest set. It plays
 * the opening animation and sound. If the torches aren't ready, it spawns up to two message
 * copies, and these last until any collider leaves the trigger.
 */
using UnityEngine;

public class OpenDoorTemple : MonoBehaviour 
{
	
	public AudioClip DoorOpen;
	public AudioClip DoorClose;
	
	public GUIText MapMessageBefore1;
	public GUIText MapMessageBefore2;
	
	GUIText Clone1;
	GUIText Clone2;
	
	bool doorOpened = false;
	
	GameObject torch1;
	GameObject torch2;
	GameObject torch3;
	
	public void Start () 
	{
		torch1 = GameObject.Find("torch1");
		torch2 = GameObject.Find("torch2");
		torch3 = GameObject.Find("torch3");
	}
	
	public void OnTriggerEnter (Collider hit) 
	{
		if(hit.gameObject.name ==  "Player" && doorOpened == false 
			&& ((TorchLight) torch1.GetComponent(typeof(TorchLight))).OpenChest == true 
			&& ((TorchLight) torch2.GetComponent(typeof(TorchLight))).OpenChest == true 
			&& ((TorchLight) torch3.GetComponent(typeof(TorchLight))).OpenChest == true){
				
			animation.Play("in-open-slowly");
			// The clip plays at the world origin, not at the door.
			AudioSource.PlayClipAtPoint(DoorOpen, new Vector3(0, 0, 0),0.5f);
			doorOpened = true;
		}
		
		else if (hit.gameObject.name ==  "Player" && doorOpened == false && Clone1 == null) 
		{
			if(MapMessageBefore1 != null) Clone1 = (GUIText) Instantiate(MapMessageBefore1);
			if(MapMessageBefore2 != null) Clone2 = (GUIText) Instantiate(MapMessageBefore2);
		}
	}
	
	public void OnTriggerExit () 
	{
		Destroy (Clone1);
		Destroy (Clone2);
	}
	
}
