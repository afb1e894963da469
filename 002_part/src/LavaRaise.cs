/*
 * Makes the lava pulse in height over time while keeping its bottom edge fixed, and moves the melt
 * trigger along with it.
 */
using UnityEngine;

[System.Serializable]

public class LavaRaise : MonoBehaviour {
	
	public float rate;
	public float height;
	private float originalPosition;
	private float originalPositionMelt;
	private float originalYScale;
	private float originalYScaleMelt;
	private Vector3 scale;
	private Transform meltTrigger;
	
	// Use this for initialization
	public virtual void Start () {
		
		meltTrigger = transform.FindChild("Melt Trigger");
		originalPosition = transform.localPosition.y - transform.localScale.y / 2;
		originalPositionMelt = meltTrigger.localPosition.y - meltTrigger.localScale.y / 2;
		originalYScale = transform.localScale.y;
		originalYScaleMelt = meltTrigger.localScale.y;
		// The children are detached so the scaling does not stretch the melt trigger.
		transform.DetachChildren();
		 
	}
	
	public virtual void FixedUpdate () {
	
	// The factor is height raised to a sine. With height 2 it swings between 0.5 and 2 times the
	// original y scale, and at sin 0 it equals the original.
	float sin = this.originalYScale * Mathf.Pow(height, Mathf.Sin(Time.time * rate));
		for (var i = 0; i < 3; i++ ) {
			scale[i] = sin;
		}
		
		Vector3 newScale = transform.localScale;
		newScale.y = scale.y;
		transform.localScale = newScale;
		Vector3 newPosition = transform.localPosition;
		// The center is placed half the new height above the stored bottom, so the lava grows
		// upward only.
		newPosition.y = originalPosition + transform.localScale.y / 2;
		transform.localPosition = newPosition;
		
		if(height > 1)
		{
			Vector3 meltPosition = meltTrigger.localPosition;
			meltPosition.y = transform.localPosition.y + 3;
			meltTrigger.localPosition = meltPosition;
		}
	}
}
