/*
 * Each physics step, moves this object toward one of two spots by Speed/100 units, and flips
 * Switch when it lands exactly on either spot so it heads back the other way.
 */
using UnityEngine;

public class CrushPlat : MonoBehaviour {
	public Transform DestinationSpot;
	public Transform OriginSpot;
	public Transform Platform;
	public float Speed;
	public bool Switch;

	void FixedUpdate () {
		// Unparenting keeps both target spots from moving with any parent.
		OriginSpot.parent = null;
		DestinationSpot.parent = null;
		
		if(transform.position == DestinationSpot.position)
			Switch = true;
		if(transform.position == OriginSpot.position)
			Switch = false;
		
		if(Switch == true)
			transform.position = Vector3.MoveTowards(transform.position, OriginSpot.position, Speed/100);
		else
			transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed/100);

	}
}
