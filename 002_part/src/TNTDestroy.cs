using UnityEngine;
using System.Collections;

/// <summary>
/// Used to destory objects after a TNT object has been destoryed
/// </summary>
[System.Serializable]
public class TNTDestroy : MonoBehaviour {
	
	// Used as a refrence to the objects we want to destroy after the TNT object is desotyed
	string[] objectoDestroy = new string[] { "TNTLarge", "BrickDestroy", "Bridge", "Bridge_End", "Water Enemy", "Box Platform" };
	
	// Enagaged in the editor, should point to the TNT particle system that is attached to the parent game object
	public ParticleSystem TNTParticle;
	// The object after the TNT object is hit should be replaced with the Debris game object, poss this should be a 3D Mesh animation
	public GameObject Debris;
	
	/// <summary>
	/// Used only when a neighbour destroyed by the blast is named "Water Enemy"; the sound plays
	/// where the collider that set off this trigger is.
	/// </summary>
	public GameObject waterDebris;
	public AudioClip waterEnemyDeath;
	
	// Used in the Bomb Job level, where the TNT objects are placed in metal barrels
	public GameObject barrel;
	
	// How long does the TNT object get hit before the explosion occurs
	public float time;
	// Should point to the explosion object that is destoryed after a few seconds
	public GameObject explosion;
	// Should point to the damage area object that should act as damage over time hurting the player 
	public GameObject DamageArea;
	// Should point to the invisble damage area that pushes the player away to give more of a 3D effect
	public GameObject BlastPush;
	// Marks if the audio has been played already, reset in Start
	public bool soundplayed = false;
	public GameObject beesWax;
	
	/// <summary>
	/// Set only once the fuse wait in OnTriggerEnter has finished. Until then the neighbour pass,
	/// the barrel and balloon removal and the Debris spawn are all skipped.
	/// </summary>
	private bool blockDestroy = false;
	/// <summary>
	/// Keeps Debris to one spawn per trigger, but it is cleared whenever a neighbour is destroyed,
	/// so a later trigger can spawn Debris again.
	/// </summary>
	private bool objectIsDestroyed = false;
	/// <summary>
	/// Never cleared, so each TNT spawns water debris and beeswax at most once.
	/// </summary>
	private bool waterObjectIsDestroyed = false;
	
	//Main Camera attach script
	private Camera MainCamera;
	private float playerRange;
	private GameObject player;
	private CameraShake camScript;
	
	/// <summary>
	/// Reset the sound flag and find the main camera, its shake script and the player
	/// </summary>
	public void Start()
	{
		soundplayed = false;
		// Start needs an object tagged MainCamera with a CameraShake component and an object named
		// Player, or these lookups throw.
		MainCamera = GameObject.FindWithTag( "MainCamera" ).camera;
		camScript = (CameraShake) MainCamera.GetComponent("CameraShake");
		player = GameObject.Find("Player");
	}

	
	/// <summary>
	/// If the TNT game object is hit with a valid game object within the string array, change to the Debris object and destory the objects
	/// </summary>
	/// <param name="hit">
	/// A <see cref="Collider"/>
	/// </param>
	public System.Collections.IEnumerator OnTriggerEnter( Collider hit )
	{
		// Radius 1 around this TNT, gathered on every trigger entry before any state check.
		Collider[] hitDestroys = Physics.OverlapSphere(transform.position, 1 );
			
		// Check to see if we can still change the TNT object to the damaged object
		if(Debris != null && blockDestroy  &&  objectIsDestroyed == false)
		{
			// change the dirty static TNT barrel or objet to the damaged object
			Instantiate(Debris, new Vector3(hit.transform.position.x, hit.transform.position.y - 0.7f, hit.transform.position.z), hit.transform.rotation);

			objectIsDestroyed = true;
			
		}
		
		foreach (Collider hitDestroy in hitDestroys)
		{
			// Check to see if this TNT object has been hit, if so then destroy the objects stored in the object array
			if(transform.parent.name == "TNTLarge" &&  hitDestroy.transform.tag == "TNTDestroy" && blockDestroy)
			{
				if(hitDestroy.transform.name == "Water Enemy" && waterDebris != null && waterObjectIsDestroyed == false)
				{
					// Laid flat by the 90 degree X rotation, at the enemy's own position.
					Instantiate(waterDebris, new Vector3(hitDestroy.transform.position.x, hitDestroy.transform.position.y, hitDestroy.transform.position.z), Quaternion.Euler(90,0,0));
					waterObjectIsDestroyed = true;
					// Spawned at the TNT, not at the enemy.
					Instantiate(beesWax, transform.position, Quaternion.identity);
					
					AudioSource.PlayClipAtPoint(waterEnemyDeath, hit.transform.position);
				}
				Destroy(hitDestroy.gameObject);
				objectIsDestroyed = false;
			}
				
		}
			
		// If this TNT object gets "blocked" i.e destoryed then we play the camera animation if the player is close, destroy the barrel and remove the balloon it hangs on
		if(blockDestroy) 
		{
			// The camera animation plays only when the player is within 5 units. The player is
			// looked up once in Start.
			playerRange = Vector3.Distance(transform.position, player.transform.position);
			if (playerRange <= 5)
				MainCamera.transform.animation.Play();
			
			Destroy(barrel);
				
				// Removing the root also destroys this TNT and this script.
				if(transform.gameObject.transform.root.name == "Balloon TNT")
				{
					Destroy(transform.gameObject.transform.root.gameObject);
				}
		}


		// If the TNT object gets blocked then we can create the explosion, particle damage and stuff to screw over our char
		if(hit.gameObject.name == "Player" || hit.gameObject.name == "Bullet(Clone)" || hit.gameObject.name == "Fire Damage" || 
		   hit.gameObject.name == "TNT Damage Area Small(Clone)" || hit.gameObject.name == "TNT Damage Area Med(Clone)" || hit.gameObject.name == "TNT Damage Area Large(Clone)" || hit.gameObject.name == "Flame Trap" || 
		   hit.gameObject.name == "Cannon Trigger" || hit.gameObject.name == "Dynamite Damage Area(Clone)" || hit.gameObject.name == "Rope Fire Trigger" || 
		   hit.gameObject.name == "Lava Move" || hit.gameObject.name == "Lava" || hit.gameObject.name == "Bomb Damage Area(Clone)" || 
		   hit.gameObject.name == "Fire Damage(Clone)" || hit.gameObject.name == "Cannon Ball(Clone)" || hit.gameObject.name == "Balloon Red") 
		{
			
			// Play some particles, heat haze 
			TNTParticle.Play();
			
			// If were not played our sound them play it
			if( !soundplayed )
			{
					// Played once per object lifetime because the flag is only reset in Start.
					audio.Play();
					soundplayed = true;
			}
			
			// TNT object has been hit so we can change this objects animation perhaps up the particels, etc
			if(transform.parent.animation != null )
					transform.parent.animation.Play("TNT Scale");
			
			// How long before we destory this TNT object after it's been hit
			yield return new WaitForSeconds(time);
			
			// This means the TNT object and it's children can be destoryed by other TNT objects
			blockDestroy = true;
			
			// Create the explosion gameobject above the main TNT object, instantiate above the TNT object
			GameObject explosionClone = (GameObject) Instantiate(explosion, new Vector3(transform.position.x, transform.position.y + 0.3f, transform.position.z - 0.5f), Quaternion.identity);
			
			// Create the damage over time area and invisable push back zones on the TNT object
			GameObject BlastClone = (GameObject) Instantiate(BlastPush, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			// Lifetimes are 0.35 s for the push zone, 0.4 s for the damage area and 3 s for the
			// explosion, so the push ends first. Each qualifying entry runs its own fuse, so
			// several hits during the wait spawn several explosions.
			GameObject Clone = (GameObject) Instantiate(DamageArea, transform.position, Quaternion.identity);
			
			// Destroy the push back zone after a moment
			
			Destroy(BlastClone, 0.35f);
			
			// Desrouy the game objects after a certain amount of time
			Destroy(explosionClone, 3);
			Destroy(Clone, 0.4f);
			
		}
			
	}
}
