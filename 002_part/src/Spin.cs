/*
 * Rotates the object about its local z axis by speed degrees per second, frame-rate independent.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Spin : MonoBehaviour
{
    public float speed = 10f;

    public virtual void Update()
    {
        transform.Rotate(new Vector3(0, 0, speed) * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
