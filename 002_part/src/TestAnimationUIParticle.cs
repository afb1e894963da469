using System;
using UnityEngine;

[Serializable]
public class TestAnimationUIParticle : MonoBehaviour
{
	public virtual void Start()
	{
		transformOrigin = transform.position;
	}

	public virtual void Update()
	{
		// Treats the position as viewport coordinates and converts them to screen pixels once the
		// object has moved; the converted spot becomes the new origin, so it is converted only once.
		if (transform.position != transformOrigin) { transform.particleSystem.transform.position = Camera.mainCamera.ViewportToScreenPoint(transform.position); transformOrigin = transform.position; }
	}

	public Vector3 transformOrigin;
}
