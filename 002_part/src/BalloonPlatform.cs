/*
 * Bobs the object up and down around its starting height along a sine wave.
 */
using UnityEngine;

[System.Serializable]
public class BalloonPlatform : MonoBehaviour {
	private GameObject player;

	public float bobSpeed = 1;
    public float amplitude = 1;
    private float y0;

    public virtual void Start() {
	player = GameObject.Find ("Player");
    y0 = transform.position.y;
	}
    public virtual void Update () {
    	// With the defaults, the height swings 1 unit either side of y0 and repeats about every
    	// 6.28 seconds (2π / bobSpeed).
    	float yOffset = y0 + amplitude * Mathf.Sin(bobSpeed * Time.time);
	    Vector3 pos = transform.position;
	    pos.y = yOffset;
	    transform.position = pos;
    }
    
}
