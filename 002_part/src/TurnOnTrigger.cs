using UnityEngine;

public class TurnOnTrigger : MonoBehaviour 
{				          
	public bool repeatable;
    private bool eventComplete = false;
    private Transform eventPart;

	void Start()
	{
        // Needs a child named "Event" that has a ParticleSystem.
        eventPart = transform.FindChild("Event");
	}
	
	void OnTriggerEnter(Collider hit) {
		
		// Repeatable triggers never set eventComplete, so the event turns on at every entry.
		if(hit.name == "Player" && repeatable && eventComplete == false){//If the player hits it and repeatable is true
            eventPart.active = true;//Sets the Event true
			eventComplete = false; 
		}
		
		// A one-shot trigger fires on the first entry only.
		if(hit.name == "Player" && repeatable == false && eventComplete == false)
        {
            eventPart.active = true;
			eventComplete = true; 
		}
		
	}
	void OnTriggerExit(Collider hit)
    {
        // The event is hidden on exit only once its particles have stopped playing.
        if (hit.name == "Player" && !eventPart.particleSystem.isPlaying)
        {
            eventPart.active = false;
        }
    }
}
