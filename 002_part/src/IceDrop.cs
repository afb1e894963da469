/*
 * Drops a pair of iceDrop objects beneath this trigger when the player enters it, either on a coin
 * flip or every time depending on randomFall, while objectActive switches the trap off entirely.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class IceDrop : MonoBehaviour{
public GameObject iceDrop;
private GameObject iceDropClone;
public bool objectActive = true;
public bool randomFall = true;
private int dropChance;

public void Start ()
{
}

public IEnumerator OnTriggerEnter(Collider hit) // when the player steps into the area
{
	// Integer Random.Range excludes its upper bound, so this is 0 or 1, a one-in-two chance, and
	// it is rolled on every entry, even by colliders that are not the player.
	dropChance = Random.Range(0,2);
	
	if (randomFall == true && hit.gameObject.name == "Player" && dropChance == 1 && objectActive == true)
	{
	    audio.Play();
	    // The drops spawn 0.5 below this object, 0.2 to the right and then 0.2 to the left, with a
	    // random 0.1 to 0.6 second gap between them.
	    iceDropClone = (GameObject)Instantiate(iceDrop, new Vector3(transform.position.x + 0.2f, transform.position.y - 0.5f, transform.position.z), transform.rotation); // create two drops
	    yield return new WaitForSeconds(UnityEngine.Random.Range (0.1f,0.6f));
	    audio.Play();
	    iceDropClone = (GameObject)Instantiate(iceDrop, new Vector3(transform.position.x - 0.2f, transform.position.y - 0.5f, transform.position.z), transform.rotation);
	}
	
	else if (randomFall == false && hit.gameObject.name == "Player" && objectActive == true)
	{
	    audio.Play();
	    iceDropClone = (GameObject)Instantiate(iceDrop, new Vector3(transform.position.x + 0.2f, transform.position.y - 0.5f, transform.position.z), transform.rotation); // create two drops
	    yield return new WaitForSeconds(UnityEngine.Random.Range (0.1f,0.6f));
	    audio.Play();
	    iceDropClone = (GameObject)Instantiate(iceDrop, new Vector3(transform.position.x - 0.2f, transform.position.y - 0.5f, transform.position.z), transform.rotation);
	}
}
}
