/*
 * Serializable enum with four easing choices, so Unity can store and show the selection.
 */
using System;
using UnityEngine;

[Serializable]
public enum EaseType
{
	None,
	In,
	Out,
	InOut
}
