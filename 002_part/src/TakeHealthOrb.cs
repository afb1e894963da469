using UnityEngine;
using System.Collections;

/// <summary>
/// Used to give the player health when the orb is collected
/// </summary>
[System.Serializable]
public class TakeHealthOrb : MonoBehaviour {
	
	// The amount of health the player gains when being hit
	public int takeHealthAmount = 25;

	/// <summary>
	/// Read from the parent, which must carry a ParticleSystem.
	/// </summary>
	private ParticleSystem ps;
	
	// The life time of the object before it's destoryed
	public float orbLifeTime = 5;
	
	// if this is set to true the object will be infinite and never destroy (Used for environmental objects)
	public bool infiniteLife = false;
	
	private GameObject player;
	private Player playerScript;
	
	/// <summary>
	/// Find the main player object and grab the particle system and the player game object attached to the parent object 
	/// </summary>
	public void Start()
	{
		//The particle system we want to destroy after the object has been collected
		ps = (ParticleSystem) transform.parent.GetComponent(typeof (ParticleSystem));
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player");
	}
	
	/// <summary>
	/// If the orbs liefe has ended and we can destroy the object then play fading effect by scaling the emitter shape over time
	/// </summary>
	public void Update()
	{
	    orbLifeTime -= Time.deltaTime;
	    
	    // This is the only path that removes the orb. Once the emitter has stopped looping and its
	    // last particles have died, the parent is destroyed.
	    if(ps.IsAlive() == false)
	    	Destroy(transform.parent.gameObject);

	    if(orbLifeTime <= 0 && !infiniteLife)
	    {
	        // Runs every frame after the lifetime ends, so a new coroutine starts each frame and
	        // all of them shrink startSize together.
	        StartCoroutine(scaleObject());
	    }
	}
    
    /// <summary>
    /// Make the particle systems start size over time smaller until it's 0, this gives a fadeing effect
    /// </summary>
    public System.Collections.IEnumerator scaleObject() 
    {
      
        while (ps.startSize > 0)
        {
        	// One coroutine alone takes 1000 s to shrink a startSize of 1.
        	ps.startSize -= 0.001f * Time.deltaTime;
            yield return null;
        }
      
		// Stop the emitter looping and disable the collider when the particle size reaches 0!
		if(ps.startSize <= 0)
		{
			ps.loop = false;
			transform.parent.gameObject.collider.active = false;
		}

    }
    
    /// <summary>
    /// If we hit the health orb then add the health amount and stop the particle spawn rate and disable the collider move to update so the fading disappears
    /// </summary>
    /// <param name="hit">
    /// A <see cref="Collider"/>
    /// </param>
	public void OnTriggerEnter(Collider hit)
    {
        if(hit.name == "Player") 
        {
           	playerScript.DamageAmount(takeHealthAmount, false);
           	ps.loop = false;
            // Disabling the parent collider limits the pickup to one. The emitter is left to run
            // out so Update can destroy it.
            transform.parent.gameObject.collider.active = false;
        }
        
    }
    
    
}
