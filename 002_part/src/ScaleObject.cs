/*
 * Gives the object a random scale once at start. Each axis is chosen between its original scale
 * and the matching scaleRange value.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ScaleObject : MonoBehaviour
{
	public float scaleRangeX;

	public float scaleRangeY;

	public float scaleRangeZ;

	private float originalScaleX;

	private float originalScaleY;

	private float originalScaleZ;

	public ScaleObject()
	{
		scaleRangeX = 1;
		scaleRangeY = 1;
		scaleRangeZ = 1;
	}

	public virtual void Start()
	{
		originalScaleX = transform.localScale.x;
		originalScaleY = transform.localScale.y;
		originalScaleZ = transform.localScale.z;
		// With an original x of 0.5 and scaleRangeX 1, x becomes anything from 0.5 to 1; at the
		// defaults of 1, an object of scale 1 keeps its size.
		transform.localScale = new Vector3(UnityEngine.Random.Range(originalScaleX, scaleRangeX), UnityEngine.Random.Range(originalScaleY, scaleRangeY), UnityEngine.Random.Range(originalScaleZ, scaleRangeZ));
	}

	public virtual void Main()
	{
	}
}
