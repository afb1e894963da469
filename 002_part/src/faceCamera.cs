using UnityEngine;

public class faceCamera : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		
		// Set once at Start, so it keeps this facing when the camera moves later.
		transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
		
	}
}
