/*
 * Tints the material at startup with a random boxColor entry; the integer Random.Range excludes
 * its maximum, so the index stays below Length.
 */
using UnityEngine;

public class BoxColor : MonoBehaviour {
	
	public Color[] boxColor;
	
	// Use this for initialization
	void Start () {
		transform.renderer.material.color = boxColor[Random.Range (0, boxColor.Length)];
	}
}
