using UnityEngine;

[System.Serializable]
public class Fireball : MonoBehaviour
{
	// We need variables that store both points we are 
	// going to lerp between:
	public Transform FireDestination;
	public Transform FireOrigin;

	// We need a transform that we want to lerp 
	public Transform Fire;

	// We need a variable that we will use for the lerping speed.
	public float Speed;
	
	// We need a variable that we need for our pause between the 
	// lerping cycles.
	public float Pause;
	public bool canFire;
	public Transform fireball;

	public virtual void  Update ()
	{
		// Detaching the origin and destination keeps the path fixed in world space even when this
		// object moves.
		FireOrigin.parent = null;
		FireDestination.parent = null;
	
		// if the position of our Cube is equal to ourDestination,
		if (Fire.position == FireDestination.position) {

			// we make it equal ourOrigin ...
			Fire.position = FireOrigin.position;
			
			// and make it look pretty
			fireball.audio.pitch = Random.Range(0.6f, 1.0f);
		}
	
		// Move our position a step closer to the target.
		float step = Speed * Time.deltaTime; // The step size is equal to speed times frame time.
		// MoveTowards never overshoots, so Fire lands exactly on the destination and is sent back
		// to the origin on the next frame.
		Fire.position = Vector3.MoveTowards(Fire.position, FireDestination.position, step);

	}
}
