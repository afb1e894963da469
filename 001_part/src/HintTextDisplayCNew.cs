/*
 * Shows and hides a fixed set of hint texts, control pictures and a background by toggling their
 * enabled flags instead of creating clones. Start hides only message1, a Player entering enables
 * all seven, and any collider leaving disables them again.
 */
using UnityEngine;

public class HintTextDisplayCNew : MonoBehaviour {
		
	public GUIText message1;
	public GUIText message2;
	public GUIText message3;
	public GUITexture Controls1;
	public GUITexture Controls2;
	public GUITexture Controls3;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUIText Clone3;
	private GUITexture Clone4;
	private GUITexture Clone5;
	private GUITexture Clone6;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	public Vector3 control1Pos;
	public Vector3 control2Pos;
	public Vector3 control3Pos;
		
	void Start () 
	{
		message1.enabled = false;
	}
		
	void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.name == "Player")
		{
			// These are shared references that stay alive, so each entry just turns them back on.
			message1.guiText.enabled = true;
			message2.guiText.enabled = true;
			message3.guiText.enabled = true;
			Controls1.guiTexture.enabled = true;
			Controls2.guiTexture.enabled = true;
			Controls3.guiTexture.enabled = true;
			hintBackground.guiTexture.enabled = true;
		}
	}
		
	void OnTriggerExit ()	
	{
		message1.guiText.enabled = false;
		message2.guiText.enabled = false;
		message3.guiText.enabled = false;
		Controls1.guiTexture.enabled = false;
		Controls2.guiTexture.enabled = false;
		Controls3.guiTexture.enabled = false;
		hintBackground.guiTexture.enabled = false;
	}
}
