/*
 * Moves the object back and forth between its start position and a "Destination" child at Speed
 * units per second. The child is detached in Start so it stays fixed while the object moves.
 */
using UnityEngine;

[System.Serializable]
public class PlatformMoveAuto : MonoBehaviour
{	
	public float Speed;
	private Transform DestinationSpot;
	private Transform Platform;
	private Vector3 OriginSpot;
	private bool Switch;
	
	public virtual void Start()
	{
		DestinationSpot = transform.FindChild ("Destination");
		OriginSpot = transform.position;
		DestinationSpot.parent = null;
		DestinationSpot.transform.renderer.enabled = false;
	}
	
	public virtual void Update ()
	{
		// MoveTowards stops exactly on the target, so these equality tests are reached; Switch
		// true means heading back to the origin.
		if (transform.position == DestinationSpot.position)
			Switch = true;
		
		else if(transform.position == OriginSpot)
			Switch = false;
		
		if(Switch == true)
			transform.position = Vector3.MoveTowards(transform.position, OriginSpot, Speed * Time.deltaTime);
		
		else if(Switch == false)
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed * Time.deltaTime);
	}
}
