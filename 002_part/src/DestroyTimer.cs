/*
 * Destroys its game object `time` seconds after it starts, 0.5 by default.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour {
	public float time = 0.5f;
	
	void Start () {
		Destroy (gameObject, time);
	}
}
