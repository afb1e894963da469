/*
 * Spawns object1 or object2 at spawnPoint only while the player is within spawnRange of it, one at
 * a time. The spawn flag links Update and Create: Create clears it at once so later frames start
 * no second coroutine, and sets it again after the wait. Clones of either prefab that enter this
 * trigger are destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnerNew : MonoBehaviour
{
	public GameObject object1;
	public GameObject object2;
	public float percentageObject2_Spawns = 25f;
	private float percentageSpawn;
	public float spawnRate = 1f;
	public float timerVariance = 1;
	public Transform spawnPoint;
	public  bool randomizeRotation = true;
	public float spawnRange = 30;
	private bool spawn = true;

	private float currentPlayerRange;
	private float nextSpawn;
	private float originalspawnRate;
    private GameObject player;
    private Player playerScript;
	
	public virtual void  Start (){
		originalspawnRate = spawnRate;
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
	}

	public virtual void  Update (){
		// Distance is measured from spawnPoint, not from this object, so moving the spawn point
		// moves the activation zone.
		currentPlayerRange = Vector3.Distance(spawnPoint.position, player.transform.position);
		if(spawn && currentPlayerRange < spawnRange)
			StartCoroutine(Create());
	}
	
	public virtual IEnumerator  Create (){
		spawn = false;
		
			Quaternion randomRotation;
			if(randomizeRotation == true)
				randomRotation = Quaternion.Euler(0, Random.Range(-10, 10), 0);
			else
				randomRotation = Quaternion.Euler(0, 0, 0);
			
			// The integer draw is 0 to 99, so the default 25 picks object2 on 26 of 100 draws.
			percentageSpawn = Random.Range(0,100);
			if(percentageSpawn <= percentageObject2_Spawns && object2 != null)
			{
				GameObject object2Clone = (GameObject)Instantiate(object2, spawnPoint.position, randomRotation);
			}
			else
			{
				GameObject object1Clone = (GameObject)Instantiate(object1, spawnPoint.position, randomRotation);
			}
			
			// Waits spawnRate plus 0 to timerVariance; with both at 1 the next spawn comes 1 to 2
			// seconds later, and only if the player is still in range.
			yield return new WaitForSeconds(spawnRate + Random.Range(0, timerVariance));
			spawn = true;
	}
	
	public virtual void  OnTriggerEnter ( Collider hit  ){
		
		if(hit.gameObject.name == object1.name + "(Clone)" || (object2 != null && hit.gameObject.name == object2.name + "(Clone)"))
			Destroy(hit.gameObject);
	}
	
	public virtual void  Main (){
	}
}
