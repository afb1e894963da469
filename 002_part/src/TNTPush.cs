using UnityEngine;
using System.Collections;

/// <summary>
/// Used to clamp the player script 
/// </summary>
[System.Serializable]
public class TNTPush : MonoBehaviour {
	
	// Set to public for debug purpose, should be set to private when looking good
	public bool BlastTouch = false;
	
	/// <summary>
	/// If the player has been hit make it a child of the TNT pushback object and set that we have touched this damage area
	/// </summary>
	/// <param name="other">
	/// A <see cref="Collider"/>
	/// </param>
	/// <returns>
	/// A <see cref="IEnumerator"/>
	/// </returns>
	public IEnumerator OnTriggerEnter(Collider other) 
	{
		// For debug purpose
		Debug.Log(other.gameObject.name + " collided with " + gameObject.name);
		
		// If the player has entered the damage area and were not a child of the object already then clamp the player and 
		// and wait a few seconds before resetting the script
		if (other.gameObject.name  == "Player" && BlastTouch == false) 
		{
			// Parenting keeps the player's world position but makes it follow this push zone for
			// 0.2 s.
			other.transform.parent = transform;
			// Never reset, so each push zone carries the player at most once.
			BlastTouch = true;
			yield return new WaitForSeconds(0.2f);
			transform.DetachChildren();
		}
	}

	/// <summary>
	/// If the player has exitd the dmaage area set is down!
	/// </summary>
	/// <param name="other">
	/// A <see cref="Collider"/>
	/// </param>
	public void OnTriggerExit(Collider other) 
	{	
		// Fires for any collider leaving and releases every child, the player included.
		transform.DetachChildren();
	}

}
