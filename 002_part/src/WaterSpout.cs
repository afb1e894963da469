using UnityEngine;
using System.Collections;

public class WaterSpout : MonoBehaviour {

	/// <summary>
	/// Used as the duration in seconds of each leg (see MoveObject), not as a rate.
	/// </summary>
	public float speed; //Speed that the water travels
	public float waitTop; //The time the water spends at the top
	public float waitBottom; //The time the water should spend at the bottom
    public float startRange = 30; //used to set when to start the water
	private Transform dest; //Trying to find a destination
	private Vector3 origin; //Where the spout is originally located
	private Vector3 destination; 
	
	private bool shootWater = true; //checks for idle state
	
	private float currentPlayerRange;
	private GameObject player;
    private Player playerScript;
	
    /// <summary>
    /// One full cycle lasts 2*speed + waitTop + waitBottom. Example: 2, 1, 3 gives 8 s.
    /// </summary>
    IEnumerator startWater() //Moves the water towards it destination, then back down
	{
        if (shootWater)
        {
            // Set before the first yield. StartCoroutine runs up to that point at once, so
            // Update's per-frame calls start only one cycle.
            shootWater = false;
            yield return StartCoroutine(MoveObject(transform, origin, destination, speed));
            yield return new WaitForSeconds(waitTop);
            yield return StartCoroutine(MoveObject(transform, destination, origin, speed));
            yield return new WaitForSeconds(waitBottom);
            shootWater = true;
        }
	}

	// Creates a destination of moving water
	void Start () {
		dest = transform.FindChild("Destination");
		// Unparented so the target stays put while the spout moves. Destination and origin are
		// captured once here.
		dest.parent = null;
		destination = dest.transform.position;
		origin = this.transform.position;
		
		player = GameObject.Find("Player");
        playerScript = player.GetComponent("Player") as Player;
		
		// Each spout gets its own pitch between 0.8 and 1.
		audio.pitch = Random.Range(.8f,1);
	}
	
	void Update()
	{
		currentPlayerRange = Vector3.Distance(transform.position, player.transform.position);
		if (shootWater && currentPlayerRange < startRange)//range to turn on the water if player is near
		{
			//If player is near and water is set to go, release the water power
			StartCoroutine(startWater());
		}
	}
	

	IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
	    float i = 0.0f;
	    // A time of 0 makes rate infinite, so the move completes in one frame.
	    float rate = 1.0f/time;
	    // The last step can push i past 1. Lerp clamps it, so the move ends exactly on endPos.
	    while (i < 1.0f) {
	        i += Time.deltaTime * rate;
	        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
	        yield return null;
	    }
	}
}
