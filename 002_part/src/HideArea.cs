/*
 * Marks the player as hidden while the player is inside this trigger and clears the mark on exit.
 * Only the object found as "Player" at Start is matched, by reference.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;

[Serializable]
public class HideArea : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject player;
	
	private Player playerScript;
	
	public HideArea()
	{
	}
	
	public virtual void Start()
	{
		player = UnityEngine.GameObject.Find("Player");
		playerScript = ((Player)player.GetComponent("Player"));
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider hit)
	{
		if (hit.gameObject.Equals(player)) {
			playerScript.Hidden = true;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider hit)
	{
		if (hit.gameObject.Equals(player)) {
			playerScript.Hidden = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
