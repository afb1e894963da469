/*
 * Shows a hint when the player walks into this trigger. It plays this object's audio on the first
 * entry only, clones two text prefabs and fills them with the inspector strings, adds one control
 * picture chosen by the player's input mode, and places an optional background scaled to 0.35 by
 * 0.15.
 */
using UnityEngine;

public class BalloonHintC : MonoBehaviour {

	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public GUITexture Controls1;
	public GUITexture Controls2;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture Clone4;
	private GUITexture Clone5;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	private bool audioPlayed;
	public Vector3 control1Pos;
	public Vector3 control2Pos;
	
	void OnTriggerEnter (Collider hit)
	{
		// Clone1 is the guard: while the first text clone exists, entering again spawns nothing
		// more.
		if (hit.gameObject.name == "Player" && Clone1 == null)
		{
			if (!audioPlayed)
			{
				audio.Play ();
				audioPlayed = true;
			}
			Clone1 = Instantiate (message1) as GUIText;
			Clone1.text = messageText1;
			Clone2 = Instantiate (message2) as GUIText;
			Clone2.text = messageText2;
		 
			//Quaternion.identity represents no rotation, equal to calling Quaternion.Euler (0, 0, 0)
			if (Controls1 != null && hit.GetComponent<Player> ().keyboardInput == false)
			{
				 Clone4 = Instantiate(Controls1, new Vector3 (control1Pos.x, control1Pos.y, control1Pos.z) , Quaternion.identity) as GUITexture;
			}
			if (Controls2 != null && hit.GetComponent<Player> ().keyboardInput == true)
			{
				Clone5 = Instantiate(Controls2, new Vector3 (control2Pos.x, control2Pos.y, control2Pos.z), Quaternion.identity) as GUITexture;
			}
			if (hintBackground != null)
			{
				hintClone = Instantiate (hintBackground, new Vector3 (0.5f, 0.2f, 0), Quaternion.identity) as GUITexture;
				hintClone.transform.localScale = new Vector3 (0.35f, 0.15f, 1);
			}
		}
	}
}
