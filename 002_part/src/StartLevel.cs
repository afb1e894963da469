/*
 * Runs a timed intro when the level starts. Start disables the main camera and sets the player's
 * GameOver flag and clears CanDamage. It shows two instantiated message labels, starts a
 * five-second fade on the first, then destroys the labels and gives control and the camera back to
 * the player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartLevel : MonoBehaviour {
	public Color Yellowcolor;
	public Color Whitecolor;
	public Color Graycolor;
	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public GUITexture hintBackground;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture hintClone;
	private Camera MainCamera;
	private GameObject player;
	private Player playerScript;
	
	/// <summary>
	/// Start runs as a coroutine, so the player stays blocked for the full five-second wait before
	/// the flags and camera are restored.
	/// </summary>
	public IEnumerator Start () {
		MainCamera = GameObject.FindWithTag("MainCamera").camera; 
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		MainCamera.enabled = false;
		playerScript.GameOver = true;
		playerScript.CanDamage = false;
		// Clone1 starts out null, so the first Start goes into this block.
		if(Clone1 == null)
		{
			// Position x and y are screen fractions, so 0.5, 0.75 puts the label centred, three
			// quarters of the way up.
			Clone1 = (GUIText)Instantiate(message1, new Vector3 (0.5f, 0.75f, 22), Quaternion.identity);
			Clone1.text = messageText1;
			Clone1.transform.localScale = new Vector3 (0.1f, 0.15f, 0.04f);
			Clone1.guiText.color = Yellowcolor;
			
			Clone2 = (GUIText)Instantiate(message2);
			Clone2.text = messageText2;
			
			// Fade.use.Alpha gets the label's material with 1, 0 and 5, and the wait below matches
			// its five seconds, so the label is destroyed when that time is up.
			StartCoroutine(Fade.use.Alpha(Clone1.guiText.material, 1, 0, 5));
			yield return new WaitForSeconds(5);
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(hintClone);
			
			playerScript.GameOver = false;
			playerScript.CanDamage = true;
			MainCamera.enabled = true;
		}
	}
}
