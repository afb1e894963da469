/*
 * Launches wind clones upward or downward from a spawn point at randomized intervals, each
 * preceded by a one-second particle swirl.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WindVertical : MonoBehaviour
{

public GameObject wind;
private float nextSpawn;
public float Speed = 4;
public float spawnTimer = 1;
public float timerVariance = 1;
public Transform spawnPoint;
float audioVolOriginal;
bool volumeUp;

GameObject windClone;
bool cloudDisappear;
Transform windSwirl;

public virtual void  Start (){
windSwirl = transform.FindChild("Spawn Point");
}

public virtual void  Update (){

if (Time.time >= nextSpawn){
StartCoroutine(createWind());
// The next launch comes between spawnTimer/timerVariance and spawnTimer seconds later; with 1 and
// 2 that is 0.5 to 1 seconds, so the one-second coroutines can overlap.
nextSpawn = Time.time + (Random.Range(spawnTimer/timerVariance, spawnTimer));
}

}

public virtual IEnumerator  createWind (){

windSwirl.particleSystem.Play();
yield return new WaitForSeconds (1);

windClone = (GameObject)Instantiate(wind, new Vector3(spawnPoint.position.x, spawnPoint.position.y, spawnPoint.position.z - 0.5f), transform.rotation);

if(Speed < 0)
	windClone.transform.particleSystem.startRotation = 3.14f;
else
windClone.transform.particleSystem.startRotation = 0;
// Only y is replaced by Speed; the other velocity components are kept as read.
Vector3 velocity = windClone.rigidbody.velocity;
velocity.y = Speed;
windClone.rigidbody.velocity = velocity;

}
}
