/*
 * Gives the object's material texture1 or leaves its texture unchanged, chosen at random.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureSwitchRandom : MonoBehaviour
{
	public virtual void Start()
	{
		// Range(0, 2) returns 0 or 1, so the split is even.
		chance = UnityEngine.Random.Range(0, 2);
		if (chance > 0) transform.renderer.material.mainTexture = texture1;
	}

	public Texture texture1;

	private int chance;
}
