/*
 * Handles a thrown candle. After time seconds it stops emission and destroys itself at once. On a
 * collision it spawns its breaking effects, hides itself and leaves its removal to Update once the
 * particles have died out.
 */
using UnityEngine;

public class CollisionDestroyTossCandle : MonoBehaviour
{
public float time;
public GameObject destroyParticle;
public GameObject tossCandle;
public GameObject groundFire;
public bool groundFirePlace;

ParticleSystem ps;
Behaviour halo;

float destroyTime;
bool destroyIt;

public virtual void Start (){
	ps = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
	halo = GetComponent("Halo") as Behaviour;
	destroyTime = Time.time + time;
}

public virtual void Update (){
	if(ps)
	{
		// Without a ParticleSystem, Update does nothing, so neither the timer nor the removal
		// after a collision happens.
		if (!ps.IsAlive() && destroyIt)
		Destroy(gameObject);
		
	 	if(Time.time >= destroyTime && ps.loop)
		{	
					if(destroyParticle!=null){
					var cloneDestroyParticle = Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.25f), Quaternion.identity);
					
					}
			ps.loop = false;
			ps.enableEmission = false;
			
			if (halo)
			halo.enabled = false;
			this.gameObject.collider.enabled = false;

			Destroy(gameObject);
		}
	}
}




public virtual void OnCollisionEnter (){
			if(destroyParticle!=null){
					GameObject cloneDestroyParticle = (GameObject)Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.25f), Quaternion.identity);

					// Ground fire is only placed when destroyParticle is set, because it spawns at
					// that clone's position; its burnTime is forced to 7.
					if(groundFirePlace){
					GameObject cloneFire = (GameObject)Instantiate(groundFire, cloneDestroyParticle.transform.position, Quaternion.identity);
					FireDamage groundFireScript;
					groundFireScript = (FireDamage)cloneFire.GetComponent("FireDamage");
					groundFireScript.burnTime = 7;
				  }
			}

	if(tossCandle!=null){
		// tossCandle spawns at this object's own position, without the 0.25 z offset used for
		// destroyParticle.
		var cloner = Instantiate(tossCandle, transform.position, Quaternion.identity);
	}

			if(audio != null){
				audio.pitch = Random.Range(0.4f,0.8f);
				audio.Play();
			}

	if(ps)
	{		
		ps.loop = false;
		ps.enableEmission = false;
	}
	
	if (halo)
	halo.enabled = false;

	
	// The object is hidden and breaks no more; Update removes it once its particles are no longer alive.
	destroyIt = true;
	gameObject.renderer.enabled = false;
	gameObject.collider.enabled = false;
}


}
