using UnityEngine;

/// <summary>
/// Allow to scale the UV texture range by scaling the X Y or both axis within a range
/// </summary>
[System.Serializable]
public class TileTexture : MonoBehaviour {
	
	// Does the user want to scale the x axis?
	public bool scaleX = true;
	// How much do they want to scale it by?
	public float Xscale = 1;
	
	// Does the user want to scale the y axis?
	public bool scaleY = true;
	// How much do they want to scale it by?
	public float Yscale = 1;
	
	/// <summary>
	/// Scale either both axis (if both bools are true) X axis only ,Y axis only based also on the transform scale
	/// </summary>
	public void Start () 
	{	
		// Tiling follows local scale times the factor, so localScale.x 4 with Xscale 0.5 repeats
		// the texture twice. Parent scale is not included. The bump map is only scaled when the
		// shader name is exactly "Bumped Diffuse".
		if(scaleX == true && scaleY == true)
		{
			// Magic happens here, scale the texture based on object scale and the object  x / y scale
			renderer.material.mainTextureScale = new Vector2(transform.localScale.x * Xscale , transform.localScale.y  * Yscale);
		
			// Also offset bump map if were using one
			if(renderer.material.shader.name == "Bumped Diffuse")
				renderer.material.SetTextureScale("_BumpMap",
                new Vector2(transform.localScale.x * Xscale , transform.localScale.y  * Yscale));
		}
		
		// The main texture keeps the material's own X tiling here.
		if(scaleX == false && scaleY == true)
		{
			// Magic happens here, scale the texture based on object scale and the object y scale
			renderer.material.mainTextureScale = new Vector2(renderer.material.mainTextureScale.x , transform.localScale.y   * Yscale);
		
			// Also offset bump map if were using one
			if(renderer.material.shader.name == "Bumped Diffuse")
				renderer.material.SetTextureScale("_BumpMap",
                new Vector2(transform.localScale.x , transform.localScale.y  * Yscale));
		}
		
		// At most one branch runs. With both flags false, tiling stays as set in the material.
		if(scaleX == true && scaleY == false)
		{
			// Magic happens here, scale the texture based on object scale and the object x scale
			renderer.material.mainTextureScale = new Vector2(transform.localScale.x  * Xscale , renderer.material.mainTextureScale.y);
		
			// Also offset bump map if were using one
			if(renderer.material.shader.name == "Bumped Diffuse")
				renderer.material.SetTextureScale("_BumpMap",
                new Vector2(transform.localScale.x * Xscale , transform.localScale.y ));
		}
	}
}
