using UnityEngine;

/// <summary>
/// Used to switch the texture of the attached object when the player enters and exits the trigger zone
/// </summary>
[System.Serializable]
public class TextureChangeTrigger : MonoBehaviour {
	
	// This meeds to be set in the editor window, point it to a texture we want to change when going into trigger zone
	public Texture texture2;
	
	// Used to store the original texture from the attached object
	private Texture textureOrig;
	
	/// <summary>
	/// Get the original texture from the attached object
	/// </summary>
	public void Start()
	{
		// Captured once. renderer.material gives this renderer its own material copy, so the swap
		// affects only this object.
		textureOrig = transform.renderer.material.mainTexture;
	}
	
	/// <summary>
	/// When we collide with the box collider, switch the main texture to the secondard texture 
	/// </summary>
	/// <param name="hit">
	/// A <see cref="Collider"/>
	/// </param>
	public void OnTriggerEnter(Collider hit)
	{
		if(hit.name == "Player")
		{
			// "_MainTex" is the slot mainTexture reads, so the exit handler restores the captured
			// texture to the same slot.
			renderer.material.SetTexture( "_MainTex", texture2);
		}
	}
	
	/// <summary>
	/// When  we exit the trigger zone switch back to the original texture 
	/// </summary>
	/// <param name="hit">
	/// A <see cref="Collider"/>
	/// </param>
	public void OnTriggerExit(Collider hit)
	{
		if(hit.name == "Player")
		{
			renderer.material.SetTexture( "_MainTex", textureOrig);
		}
	}
	
}
