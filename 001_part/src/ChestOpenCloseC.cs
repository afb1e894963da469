using UnityEngine;
using System.Collections;

public class ChestOpenCloseC : MonoBehaviour {

	public AudioClip ChestOpen;
	public AudioClip ChestClose;
	public AudioClip MapUI;
	
	public GameObject MyTorch1;
	public GameObject MyTorch2;
	public GameObject MyTorch3;

	private TorchLightC torch1;
	private TorchLightC torch2;
	private TorchLightC torch3;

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
	/// Finds the torches' scripts; whether they're lit is read when the player comes to the chest.
	/// </summary>
	void Start()
	{
		//This code finds the script on the torches to check later if they're lit
		MapFound = false;
		GameObject T1 = GameObject.Find("torch1");
		torch1 = T1.GetComponent<TorchLightC>();

		GameObject T2 = GameObject.Find("torch2");
		torch2 = T2.GetComponent<TorchLightC>();
		
		GameObject T3 = GameObject.Find("torch3");
		torch3 = T3.GetComponent<TorchLightC>();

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
		if(hit.gameObject.name == "Player" && MapFound == false && torch1.OpenChest == true && torch2.OpenChest == true && torch3.OpenChest == true)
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
