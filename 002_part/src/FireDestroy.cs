/*
 * Sets the parent object on fire once, when a trigger whose name is in a fixed list enters. It
 * spawns a fire prefab as a child and swaps the parent's texture to a burned one. After the burn
 * it spawns a destroy effect, may drop a beeswax item, and destroys the parent along with this
 * object and the fire.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireDestroy : MonoBehaviour
{
	/// <summary>
	/// Passed on to the fire's FireDamage, and also used as the burn wait: BurnTime 3 gives a wait
	/// of 3.35 to 3.55 seconds.
	/// </summary>
	public float BurnTime = 3;
	public Texture spawnItemTexture;
	public GameObject destroyParticle;
	public Texture burnedTexture;
	
	// Player Scripts and Variables
	private GameObject player;
	private Player playerScript;
	private LimitObjectVelocity velocityScript;
	
	// Variables for the Fire, Beeswax, and Additional Objects.
	public GameObject fire;	
	public GameObject beesWax;
	public GameObject otherObject;
	
	// Sees if the object is currently On Fire
	private bool burning;
	
	public virtual void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		playerScript = (Player)player.GetComponent("Player");
		// This requires a parent object, because the parent is the object that gets retextured and
		// destroyed.
		velocityScript = (LimitObjectVelocity)transform.parent.GetComponent("LimitObjectVelocity");
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this trigger as a coroutine, so the waits below work.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{
		// If Player toss lit candle, fireball, or Shoots Bullet_Fire
		if (!burning)
		if (hit.gameObject.name == "Bullet(Clone)"
			|| hit.gameObject.name == "Fire Damage(Clone)"
			|| hit.gameObject.name == "TNT Damage Area Large(Clone)"
			|| hit.gameObject.name == "TNT Damage Area Med(Clone)"
			|| hit.gameObject.name == "Flame Trap"
			|| hit.gameObject.name == "Rope Fire Trigger"
			|| hit.gameObject.name == "Lava"
			|| hit.gameObject.name == "Candle Toss(Clone)"
			|| hit.gameObject.name == "Lava Fall Trap"
			|| hit.gameObject.name == "Bullet_Fire(Clone)")
		{
			// This is set before the first wait so that hits arriving during the burn do not start
			// it again.
			burning = true;
			
			if (hit.gameObject.name == "Fire Damage(Clone)") yield return new WaitForSeconds(0.3f);
						
			audio.pitch = Random.Range(0.95f, 1.05f);
			audio.Play();

			GameObject fireClone = (GameObject) Instantiate(fire, transform.position, Quaternion.identity);
			// Because the fire is parented here, it is removed when the parent object is
			// destroyed.
			fireClone.gameObject.transform.parent = this.transform;

			FireDamage fireCloneBurn = (FireDamage) fireClone.GetComponent(typeof(FireDamage));
			// FireDamage turns off its collider after burnTime and destroys itself later.
			fireCloneBurn.burnTime = BurnTime;

			fireClone.particleSystem.maxParticles = 100;
			fireClone.particleSystem.emissionRate = 100;

			BoxCollider objectCollider = (BoxCollider) fireClone.GetComponent(typeof(BoxCollider));
			objectCollider.size = new Vector3(1.5f, 1.5f, 1.0f);
			
			yield return new WaitForSeconds(0.5f);

			transform.parent.renderer.material.mainTexture = burnedTexture;

			// Wait until object finishes burning.
			yield return new WaitForSeconds(BurnTime + Random.Range(0.35f, 0.55f));

			GameObject destroyParticleClone = (GameObject) Instantiate(destroyParticle, transform.position, Quaternion.identity);

			yield return new WaitForSeconds(0.1f);
			
			// Select a random number to chance spawning of item.
			int spawnRanNum = Random.Range(0, 3);

			// Random.Range(0, 3) returns 0, 1 or 2, so only 2 passes, giving about a one in three
			// chance of a drop.
			if (beesWax && spawnRanNum > 1) Instantiate(beesWax, transform.position, Quaternion.identity);

			// Destroy the main object.
			Destroy(transform.parent.gameObject);
		}
	}
}
