/*
 * Caps the attached rigidbody's speed at maxVeclocity every frame while keeping its direction.
 */
using UnityEngine;

[System.Serializable]
public class LimitObjectVelocity : MonoBehaviour {

	public float maxVeclocity;
		
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
		if(rigidbody.velocity.magnitude > maxVeclocity)
		{
			Vector3 velocity = rigidbody.velocity;
			// For example, a speed of 10 with a cap of 4 becomes 4.
			velocity = velocity.normalized * maxVeclocity;
			rigidbody.velocity = velocity;
		}
		
	}
	
	public virtual void Main () {
	}

}
