/*
 * Gives each animation state on this object a random playback speed between speed1 and speed2 at
 * start.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSpeed : MonoBehaviour {

	public float speed1 = 0.5f;
	public float speed2 = 1;
	
	private AnimationState state;
	
	public virtual void Start (){

		foreach (AnimationState state in animation)
		{
		    state.speed = Random.Range(speed1, speed2);
		}
	}
}
