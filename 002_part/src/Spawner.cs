/*
 * Whenever Time.time passes nextSpawn, it instantiates object1 or object2 at spawnPoint with an
 * optional random tilt and spin, then schedules the next spawn. Clones of either prefab that enter
 * its own trigger are destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour
{

	public GameObject object1;
	public GameObject object2;
	public float percentageObject2_Spawns = 25f;
	private float percentageSpawn;
	public float spawnTimer = 1f;
	public float timerVariance = 1;
	public Transform spawnPoint;
	public  bool radomizeRotation = true;
	private float nextSpawn;
	
	public virtual void  Update (){
		if(Time.time >= nextSpawn)
		{		
			Quaternion randomRotation;
			if(radomizeRotation == true)
				randomRotation = Quaternion.Euler(Random.Range(-15, 15), Random.Range(0, 360), Random.Range(-10, 10));
			else
				randomRotation = Quaternion.Euler(0, 0, 0);
			
			// Integer Random.Range returns 0 to 99, so with the default 25, draws 0 through 25
			// pick object2: 26 of 100.
			percentageSpawn = Random.Range(0,100);
			if(percentageSpawn <= percentageObject2_Spawns && object2 != null)
			{
				GameObject object2Clone = (GameObject)Instantiate(object2, spawnPoint.position, randomRotation);
			}
			else
			{
				GameObject object1Clone = (GameObject)Instantiate(object1, spawnPoint.position, randomRotation);
			}
			// The delay falls between spawnTimer / timerVariance and spawnTimer; with 2 and 4 that
			// is 0.5 to 2 seconds, and a variance of 1 makes it fixed.
			nextSpawn = Time.time + Random.Range(spawnTimer / timerVariance, spawnTimer);
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider hit  ){
		
		// Instantiated copies take the prefab name plus "(Clone)", which is how spawned objects
		// are recognised here.
		if(hit.gameObject.name == object1.name + "(Clone)" || (object2 != null && hit.gameObject.name == object2.name + "(Clone)"))
			Destroy(hit.gameObject);
	}
	
	public virtual void  Main (){
	}
}
