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
		// object has moved.
		if (transform.position != transformOrigin) transform.particleSystem.transform.position = Camera.mainCamera.ViewportToScreenPoint(transform.position);
	}

	public Vector3 transformOrigin;
}
