using UnityEngine;

/// <summary>
/// Texture scroll Change the over time, generally used for Water effect, but can be animiated if set up correctly
/// </summary>
[System.Serializable]
public class TextureScroll : MonoBehaviour {

	// How fast to scroll speed
	public float scrollSpeed = 0.5f;
	public bool variableSpeed = false;
	public bool scrollVert = true;
	public bool scrollHorz = false;
	
	private float offset;

	/// <summary>
	/// If we decide to, randomise the scroll speed within a limited range
	/// </summary>
	public void Start()
	{	
		// The default 0.5 becomes a value between 0.4 and 0.6.
		if(variableSpeed ==true)
			scrollSpeed += Random.Range(-0.1f,0.1f);
	}
	
	/// <summary>
	/// Offset the texture over time! choose a horz or vert scroll to proper water effect
	/// </summary>
	public void Update () 
	{
			// The offset comes from Time.time and is not accumulated, so speed 0.5 at 10 s gives
			// 5.0. With both flags set, the vertical assignment runs last and wins, and each
			// assignment zeroes the other axis.
			offset = Time.time * scrollSpeed;
		
			// If you wanna scroll textures horizontal
			if(scrollHorz == true)
				renderer.material.mainTextureOffset = new Vector2(offset, 0.0f);
			
			// If you wanna scroll textures vertical
			if(scrollVert == true)
				renderer.material.mainTextureOffset = new Vector2(0.0f, offset);
	}
}
