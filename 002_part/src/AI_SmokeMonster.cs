using UnityEngine;

public class AI_SmokeMonster : MonoBehaviour 
{
	public Transform DestinationSpot;
	public Transform OriginSpot;
	public Transform Platform;   // The platform that the object will parent onto   
	
	public float Speed;

	public bool Switch; // Switchs the origin and destination post once it hits
	public Transform trigger;
	public Transform scram;

	private bool runaway;
	public AudioClip monsterSound;


		

	public void OnTriggerEnter (Collider hit) {
		// Fleeing is one-way, because runaway is never cleared. The sound plays at the monster.
		if (hit.gameObject.name == "Player" && runaway == false) {
			runaway = true;
			AudioSource.PlayClipAtPoint(monsterSound, transform.position, 0.3F);
				}
	} 
	public void Update () {

		// Detaching keeps the spots fixed in the world while the monster moves. This is repeated
		// every frame.
		OriginSpot.parent = null; //Does not need to move once in the game
		DestinationSpot.parent = null; 
		scram.parent = null;

		if (Switch) {
			// Steps are per frame, so speed depends on frame rate. Speed 5 moves 0.05 per frame,
			// or 0.5 when fleeing. Switch overrides fleeing.
			transform.position = Vector3.MoveTowards(transform.position, OriginSpot.position, Speed/100); //Moveing towards origianl spot
		} else {
			if (runaway == false)	transform.position = Vector3.MoveTowards(transform.position, DestinationSpot.position, Speed/100); //Moveing towards destination
			if (runaway)	transform.position = Vector3.MoveTowards(transform.position, scram.position, Speed/10); //Moveing towards destination
		}
		

		
	}
	
}
