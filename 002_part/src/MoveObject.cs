/*
 * Moves the object between its start position and a child named Destination at Speed units per
 * second. It heads to the destination while the sibling activateObject's activate flag is true,
 * and back to the start otherwise. activateYes and activateNo set that flag.
 */
using UnityEngine;

[System.Serializable]
public class MoveObject : MonoBehaviour {
	
	public float Speed;
	private bool activate ;
	
	//movetowards destination
	
	private GameObject player;
	private object playerScript;
	private activateObject activateScript;
	
	private Transform DestinationSpot ;  
	private Vector3 OriginSpot ;
	
	public virtual void Start () {
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player");
		
		activateScript = ((activateObject)(transform.GetComponent(typeof(activateObject))));
		
		DestinationSpot = transform.FindChild("Destination");
		OriginSpot = transform.position;
		// Detaching Destination keeps its world position fixed while this object moves.
		DestinationSpot.parent = null;
		
	}
	
	public virtual void Update () {
	if (activateScript.activate)
	{transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed * Time.deltaTime);}// move towards the destination
	
	if (!activateScript.activate)
		transform.position = Vector3.MoveTowards(transform.position, OriginSpot, Speed * Time.deltaTime);
	}
	
	public virtual void activateYes () {
		activateScript.activate = true;
	}
	
	public virtual void activateNo () {
		activateScript.activate = false;

	}
	
	public virtual void Main () {
	}
}
