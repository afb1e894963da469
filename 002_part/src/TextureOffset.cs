using UnityEngine;

[System.Serializable]
public class TextureOffset : MonoBehaviour {

	// Offset the texture between 0 and 90% of the xy texture range
	public void Start()
	{
		// Picked once per object, so copies sharing a material start at different offsets.
		renderer.material.mainTextureOffset = new Vector2(Random.Range(0.0f, 0.9f),Random.Range(0.0f, 0.9f));
	}
}
