/*
 * Fades the camera in on start and hides the cursor. Pressing Back or the player entering the
 * trigger fades out, waits one second, stops this object's audio and loads the "World Map" scene.
 * The loading flag keeps this from starting twice.
 */
using UnityEngine;
using System.Collections;

//v3 world map transition
public class WorldMapTransition : MonoBehaviour
{
	private Camera MainCamera;
	private GameObject player;
	private Player playerScript;
	private bool loading;

	public void Start()
	{
		//find gameobjects or get component
		player=GameObject.Find("Player");
		playerScript=(Player)player.GetComponent("Player");
		MainCamera=GameObject.FindWithTag("MainCamera").camera;
		MainCamera.SendMessage("fadeIn");
		Screen.showCursor=false;
	}

	public void Update()
	{
		if(Input.GetButton("Back") && !loading) StartCoroutine(loadWorldMap());
	}

	public void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject==player && !loading) StartCoroutine(loadWorldMap());
	}

	public IEnumerator loadWorldMap()
	{
		loading=true;
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		audio.Stop();
		Application.LoadLevel("World Map");
	}
}
