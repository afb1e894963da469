using UnityEngine;

[System.Serializable]
public class Fireball_Rotating : MonoBehaviour
{ 
	// Simply rotates the script about its pivot point centered within the
	// same parent gameobject. 

	public float Speed;
	private Transform pivotPoint;
	
	public virtual void Start()
	{
		pivotPoint = transform.FindChild("Pivot Point");
	}
	
	public virtual void Update()
	{
		// Speed is scaled by 100 into degrees per second about the z axis, so Speed 1 turns 100
		// degrees per second.
		transform.RotateAround(pivotPoint.position, Vector3.forward, Speed * 100.0f * Time.deltaTime);
	}
}
