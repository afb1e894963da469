/*
 * Shuttles an object between its start position and a "Destination" child, waiting waitTime
 * seconds at each end. Update starts a Pause coroutine on every frame the object sits at an end.
 * When the wait ends, that coroutine flips Switch, and Switch picks which end MoveTowards heads
 * for.
 */
using UnityEngine;
using System.Collections;

public class MovePlat : MonoBehaviour 
{
	public float Speed;
	public bool Switch = false;
	
	public float waitTime;
	
	public bool variableSpeed;
		
	Transform DestinationSpot;
	Transform Platform;
	
	Transform CallBox1;
	Transform CallBox2;
	
	Vector3 OriginSpot;
	public void Start () 
	{
		Platform = transform.FindChild("Platform Collision");
		CallBox1 = transform.FindChild("Call Box 1");
		CallBox2 = transform.FindChild("Call Box 2");
		
		DestinationSpot = transform.FindChild("Destination");
		
		OriginSpot = transform.position;
		// The destination is detached so it stays put while the platform moves.
		DestinationSpot.parent = null;
		
		// Both call boxes are detached only when Call Box 1 exists.
		if(CallBox1){ 
			CallBox1.parent = null;
			CallBox2.parent = null; }
			
		if(audio)audio.pitch = Random.Range(0.9f, 1.1f); 
		
		// The random value falls between Speed-0.25 and Speed; for example, Speed 2 gives a value
		// from 1.75 to 2.
		if(variableSpeed == true) Speed = Random.Range(Speed, Speed-0.25f);
	}
	
	public void Update () 
	{
		// Exact equality works because MoveTowards lands exactly on its target. Every frame spent
		// at an end starts another Pause, and all of them set the same direction.
		if(transform.position == DestinationSpot.position){
			StartCoroutine(Pause(true));
		}else if( transform.position == OriginSpot)
		{
			StartCoroutine(Pause(false));
		}
		
		if (Switch == true)
		{
			transform.position = Vector3.MoveTowards(transform.position,
													OriginSpot,
													Speed*Time.deltaTime);
		}
		
		else if (Switch == false)
		{
			transform.position = Vector3.MoveTowards(transform.position,
													DestinationSpot.position,
													Speed*Time.deltaTime);
		}
	}
	
	public IEnumerator Pause(bool switchDir){
	
		yield return new WaitForSeconds(waitTime);
		Switch = switchDir;
	}
	
}
