/*
 * Records the object's starting world rotation and puts it back after every frame's updates, so
 * the object never visibly turns.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PreventRotation : MonoBehaviour
{
	public Quaternion iniRot;

	public virtual void Start()
	{
		iniRot = transform.rotation;
	}

	public virtual void LateUpdate()
	{
		transform.rotation = iniRot;
	}

	public virtual void Main()
	{
	}
}
