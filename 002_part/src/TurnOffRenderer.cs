/*
 * Hides the object's renderer at start, leaving the object itself active.
 */
using System;
using UnityEngine;

[Serializable]
public class TurnOffRenderer : MonoBehaviour
{
	public virtual void Start()
	{
		transform.renderer.enabled = false;
	}
}
