using UnityEngine;

[System.Serializable]
public class PlayerSidesCollisionCheck : MonoBehaviour
{	
	public bool isHittingSide = false;

	/// <summary>
	/// Any collider in the trigger counts as a wall. Leaving any one clears the flag even if others
	/// remain.
	/// </summary>
	public virtual void OnTriggerStay (){
			isHittingSide = true;
	}
	
	public virtual void OnTriggerExit (){
			isHittingSide = false;
	}
}
