/*
 * Gives the attached audio source a random pitch between low and high once at start, by default
 * 0.9 to 1.1.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RandomAudioPitch : MonoBehaviour
{
	public float low;

	public float high;

	public RandomAudioPitch()
	{
		low = 0.9f;
		high = 1.1f;
	}

	public virtual void Start()
	{
		audio.pitch = UnityEngine.Random.Range(low, high);
	}

	public virtual void Main()
	{
	}
}
