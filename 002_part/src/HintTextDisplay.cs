/*
 * Shows hint text and control images while the player stands in a trigger. On a stay with no
 * copies alive, it creates a copy of each assigned GUIText and GUITexture. HintSound plays once
 * for the life of this component, and leaving the trigger destroys the copies.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;

[Serializable]
public class HintTextDisplay : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIText message1;
	
	public UnityEngine.GUIText message2;
	
	public UnityEngine.GUITexture Controls1;
	
	public UnityEngine.GUITexture Controls2;
	
	/// <summary>
	/// These hold the spawned copies as plain objects; a source left unassigned leaves its clone
	/// null.
	/// </summary>
	private object Clone1;
	
	private object Clone2;
	
	private object Clone3;
	
	private object Clone4;
	
	public UnityEngine.AudioClip HintSound;
	
	/// <summary>
	/// Set on the first display, so the sound does not play again when the hints are shown later.
	/// </summary>
	public object soundplayed;
	
	private bool pausedGame;
	
	private UnityEngine.GameObject pauserScript;
	
	public HintTextDisplay()
	{
	}
	
	public virtual void Start()
	{
		soundplayed = false;
	}
	
	public virtual void OnTriggerStay(UnityEngine.Collider hit)
	{
		// The clones guard against spawning a fresh set of messages on every frame the player stays.
		if (hit.gameObject.name.Equals("Player") && RuntimeServices.EqualityOperator(Clone1, null) && RuntimeServices.EqualityOperator(Clone2, null) && RuntimeServices.EqualityOperator(Clone3, null) && RuntimeServices.EqualityOperator(Clone4, null)) {
			if (message1 != null) {
				Clone1 = Object.Instantiate(message1);
			}
			if (message2 != null) {
				Clone2 = Object.Instantiate(message2);
			}
			if (Controls1 != null) {
				Clone3 = Object.Instantiate(Controls1);
			}
			if (Controls2 != null) {
				Clone4 = Object.Instantiate(Controls2);
			}
			if (!RuntimeServices.ToBool(soundplayed)) {
				// The clip plays at the world origin at volume 0.6.
				UnityEngine.AudioSource.PlayClipAtPoint(HintSound, new UnityEngine.Vector3(0, 0, 0), 0.6f);
			}
			soundplayed = true;
		}
	}
	
	/// <summary>
	/// There is no collider filter, so any collider that leaves the trigger removes the hints.
	/// </summary>
	public virtual void OnTriggerExit()
	{
		UnityEngine.Object.Destroy(((UnityEngine.Object)RuntimeServices.Coerce(Clone1, typeof(UnityEngine.Object))));
		UnityEngine.Object.Destroy(((UnityEngine.Object)RuntimeServices.Coerce(Clone2, typeof(UnityEngine.Object))));
		UnityEngine.Object.Destroy(((UnityEngine.Object)RuntimeServices.Coerce(Clone3, typeof(UnityEngine.Object))));
		UnityEngine.Object.Destroy(((UnityEngine.Object)RuntimeServices.Coerce(Clone4, typeof(UnityEngine.Object))));
	}
	
	public virtual void Main()
	{
	}
}
