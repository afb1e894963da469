/*
 * Sets the GUI matrix so that GUI laid out in 640x400 coordinates stretches to the current screen
 * size.
 */
using UnityEngine;

[System.Serializable]
public class MinimapScale : MonoBehaviour {
	
	float originalWidth ;
	float originalHeight ;
	Vector3 scale;

	public MinimapScale () {
		originalWidth = 640;
		originalHeight = 400;
	}

	public virtual void OnGUI () {

		// For example, a screen 1280 pixels wide gives an x scale of 2.
		scale.x = Screen.width/originalWidth;
        scale.y = Screen.height/originalHeight;
        scale.z = 1;
        
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
	}
	public virtual void Main () {
	}
}
