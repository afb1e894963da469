/*
 * Plays the "idle" clip at startup on the first Animation found on this object or its children.
 */
using UnityEngine;

public class AI_Skeleton : MonoBehaviour {
	
	private Animation animationController;
	
	void Start () {
		animationController = GetComponentInChildren(typeof(Animation)) as Animation;
		
		animationController.Play("idle");
	}
	
	void Update () {
		
	}
}
