/*
 * Shows a 3D hint when the object named Player enters this trigger, and hides it five seconds
 * later or on exit. The hint texture depends on the Player script's keyboardInput flag. The
 * entries counter lets only the most recent entry's coroutine hide the hint.
 */
using UnityEngine;
using System.Collections;

public class BalloonHint : MonoBehaviour
{
	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public Texture button;
	public Texture xboxButton;
	public Texture PS4Button;
	public AudioClip hornSound;
	public GUITexture hintBackground;
	public Vector3 control1Pos;
	public Vector3 control2Pos;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture Clone4;
	private GUITexture Clone5;
	private GUITexture hintClone;
	private bool audioPlayed;
	private GameObject player;
	private Player playerScript;
	private Transform hint;
	private int entries;

	public void Start()
	{
		hint=transform.FindChild("Hint 3D");
		hint.renderer.enabled=false;
		player=GameObject.Find("Player");
		playerScript=(Player)player.GetComponent("Player");
	}

	public IEnumerator OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.name=="Player")
		{
			hint.transform.renderer.enabled=true;
			// For example, enter (entries 1), leave, then re-enter at 3 s (entries 2). At 5 s the
			// first coroutine sees 1 != 2 and stops, and the hint hides at 8 s.
			int entry=++entries;
			if(Clone1==null)
			{
				if(hornSound!=null) AudioSource.PlayClipAtPoint(hornSound,transform.position);
				if(playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=button;
				}
				if(!playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=xboxButton;
				}
			}
			yield return new WaitForSeconds(5);
			// A later entry has its own five seconds.
			if(entry!=entries) yield break;
			hint.renderer.enabled=false;
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(Clone4);
			Destroy(Clone5);
			Destroy(hintClone);
		}
	}

	public void OnTriggerExit(Collider hit)
	{
		if(hit.gameObject.name=="Player")
		{
			hint.renderer.enabled=false;
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(Clone4);
			Destroy(Clone5);
			Destroy(hintClone);
		}
	}
}
