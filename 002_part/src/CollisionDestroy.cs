/*
 * Retires a particle object either after time seconds or on its first collision. It stops
 * emission, turns off its halo, light and collider, optionally spawns effect prefabs, and sets
 * destroyIt. Update then destroys the object once the particle system is no longer alive, so
 * particles already emitted can finish first.
 */
using UnityEngine;

public class CollisionDestroy : MonoBehaviour
{
public float time;
public GameObject destroyParticle;
public GameObject explodeParticle;
ParticleSystem ps;
Behaviour halo;
float destroyTime;
bool destroyIt;
Light objectLight;

public virtual void Start (){
	ps = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
	halo = GetComponent("Halo") as Behaviour;
	destroyTime = Time.time + time;
	objectLight = transform.GetComponent(typeof(Light)) as Light;
}

public virtual void Update (){
	if(ps)
	{
		if (!ps.IsAlive() && destroyIt)
		Destroy(gameObject);
		
	 	// The ps.loop test makes this timed branch run only once, because the branch sets loop to
	 	// false.
	 	if(Time.time >= destroyTime && ps.loop)
		{	
					if(destroyParticle!=null){
					// The effect spawns at the object's position with z reduced by 0.25.
					var cloneDestroyParticle = Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.25f), Quaternion.identity);
					
					}
			ps.loop = false;
			ps.enableEmission = false;
			
			if (halo)
			halo.enabled = false;
			
			this.gameObject.collider.enabled = false;
			if(transform.light)
			transform.light.enabled = false;
			 destroyIt = true;
		}
	}
}




public virtual void OnCollisionEnter (){

			this.gameObject.collider.enabled = false;
			if(objectLight)
			objectLight.enabled = false;

			if(explodeParticle)
			Instantiate(explodeParticle, transform.position, Quaternion.identity);
			
			if(destroyParticle!=null){
					var cloneDestroyParticle = Instantiate(destroyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.25f), Quaternion.identity);
					
			}
			if(audio != null){
				audio.pitch = Random.Range(0.4f,0.8f);
				audio.Play();
			}

	if(ps)
	{		
		ps.loop = false;
		ps.enableEmission = false;
		destroyIt = true;
	}
	
	if (halo)
	halo.enabled = false;
}


}
