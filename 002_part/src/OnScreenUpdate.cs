/*
 * Toggles this component on and off as its renderer becomes visible or invisible to cameras.
 */
using UnityEngine;

public class OnScreenUpdate : MonoBehaviour {
	public void OnBecameInvisible(){
		enabled = false;
	}
	
	public void OnBecameVisible(){
		enabled = true;
	}
	
}
