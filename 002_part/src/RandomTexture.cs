/*
 * Sets a random texture from textures on the material at start. If changeTexture is set, it keeps
 * changing the texture on a timer instead.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RandomTexture : MonoBehaviour
{
	public Texture2D[] textures;

	public bool changeTexture;

	public float changeSpeed;

	public bool timeVariance;

	public RandomTexture()
	{
		changeSpeed = 1;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		if (changeTexture)
		{
			while (true)
			{
				// The int overload of Random.Range excludes its maximum, so the index stays within
				// 0..Length-1.
				renderer.material.SetTexture("_MainTex", textures[UnityEngine.Random.Range(0, textures.Length)]);
				if (timeVariance)
				{
					// This waits between half of changeSpeed and changeSpeed; the default of 1
					// gives 0.5 to 1 seconds.
					yield return new WaitForSeconds(UnityEngine.Random.Range(changeSpeed, changeSpeed - (changeSpeed / 2)));
				}
				else
				{
					yield return new WaitForSeconds(changeSpeed);
				}
			}
		}
		renderer.material.SetTexture("_MainTex", textures[UnityEngine.Random.Range(0, textures.Length)]);
	}

	public virtual void OnBecameVisible()
	{
		enabled = true;
	}

	public virtual void OnBecameInvisible()
	{
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
