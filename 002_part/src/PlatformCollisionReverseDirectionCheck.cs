/*
 * When the player enters, this sets Switch to false on the parent's MovePlat and logs the hit.
 */
using UnityEngine;

[System.Serializable]
public class PlatformCollisionReverseDirectionCheck : MonoBehaviour {
	
	private MovePlat platform;

	public virtual void OnTriggerEnter ( Collider hit   ){
		
		if(hit.gameObject.name == "Player")
		{
			(transform.parent.GetComponent(typeof(MovePlat)) as MovePlat).Switch = false;
			Debug.Log("Hit!");
		}
	}
}
