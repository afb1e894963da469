using UnityEngine;
using System.Collections;

public class ChestOpenCloseC : MonoBehaviour {

	public AudioClip ChestOpen;
	public AudioClip ChestClose;
	public AudioClip MapUI;
	
	public GameObject MyTorch1;
	public GameObject MyTorch2;
	public GameObject MyTorch3;

	private bool torch1Lit;
	private bool torch2Lit;
	private bool torch3Lit;

	public ParticleSystem OpenParticle;

	public GUITexture MapTexture;
	/// <summary>
	/// Static, so it is shared by every chest; once one opens, the others stay shut until a Start
	/// resets it.
	/// </summary>
	private static bool MapFound = false; 
	public GUIText MapMessage1;
	public GUIText MapMessage2;
	private GUIText Clone1;
	private GUIText Clone2;
	private bool torchLit1;
	private bool torchLit2;
	private bool torchLit3;

	/// <summary>
	/// Torch states are read only here, once, so they reflect the torches when this chest starts.
	/// </summary>
	void Start()
	{
		//This code checks back with the script on the torches to see if they're lit
		MapFound = false;
		GameObject T1 = GameObject.Find("torch1");
		TorchLightC t1 = T1.GetComponent<TorchLightC>();
		torch1Lit = t1.OpenChest;

		GameObject T2 = GameObject.Find("torch2");
		TorchLightC t2 = T2.GetComponent<TorchLightC>();
		torch2Lit = t2.OpenChest;
		
		GameObject T3 = GameObject.Find("torch3");
		TorchLightC t3 = T3.GetComponent<TorchLightC>();
		torch3Lit = t3.OpenChest;

	}

	IEnumerator Wait(float seconds)
	{
		yield return new WaitForSeconds(seconds);
	}

	/// <summary>
	/// Runs as a coroutine; the icon flashes gray for 0.75 s and clear for 0.75 s, three times with
	/// sound, about 3 s total, ending gray.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.name == "Player" && MapFound == false && torch1Lit == true && torch2Lit == true && torch3Lit == true)
		{
			MapFound = true;

			Clone1 = Instantiate (MapMessage1) as GUIText;
			
			Clone2 = Instantiate (MapMessage2) as GUIText;
			
			animation.Play("open");
			audio.PlayOneShot (ChestOpen);
			//flashes and plays map UI icon once the player grabs the map
			MapTexture.color = Color.gray;
			audio.PlayOneShot (MapUI);
			// Yielding StartCoroutine pauses here until Wait's delay has passed.
			yield return StartCoroutine(Wait(0.75f));
			MapTexture.color = Color.clear;
			yield return StartCoroutine(Wait(0.75f));
			MapTexture.color = Color.gray;
			audio.PlayOneShot (MapUI);
			yield return StartCoroutine(Wait(0.75f));
			MapTexture.color = Color.clear;
			yield return StartCoroutine(Wait(0.75f));
			MapTexture.color = Color.gray;
			audio.PlayOneShot (MapUI);
		}
	}
	
	/// <summary>
	/// Any collider leaving removes the messages; the map icon stays.
	/// </summary>
	void OnTriggerExit ()
	{
		//destroy messages once player has exited trigger
		Destroy (Clone1);
		Destroy (Clone2);
	}
}
