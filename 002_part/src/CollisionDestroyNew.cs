/*
 * Plays its sound at a random pitch, spawns destroyParticle if one is set, and destroys the
 * object, either time seconds after start or on a collision.
 */
using UnityEngine;
using System.Collections;

public class CollisionDestroyNew : MonoBehaviour
{
public float time;
public GameObject destroyParticle;

public virtual IEnumerator Start (){
	yield return new WaitForSeconds(time);
	Destroy();
}

public virtual void Destroy (){
			if(audio != null){
				audio.pitch = Random.Range(0.4f,0.8f);
				audio.Play();
			}
			
			if(destroyParticle)
			Instantiate(destroyParticle, this.transform.position, Quaternion.identity);
			Destroy(gameObject);
}

public virtual void OnCollisionEnter (){
	Destroy();
}

}
