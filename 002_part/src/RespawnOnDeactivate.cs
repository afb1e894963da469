using UnityEngine;
using System.Collections;

public class RespawnOnDeactivate : MonoBehaviour
{

GameObject player; 
 object playerScript;
 Vector3 startPosition;


public virtual void Start ()
{

	player = GameObject.Find("Player");
	playerScript = player.GetComponent("Player");

	startPosition = transform.position;
	// Update stops while this object is inactive, so the player's script runs the check too.
	((MonoBehaviour)playerScript).StartCoroutine(check());

}

public virtual void Update (){


// Whenever it is found inactive, it turns itself back on and returns to where it started.
if(!this.gameObject.active){
this.gameObject.active = true;
transform.position = startPosition;
}

}

IEnumerator check (){
	while(this != null){
		Update();
		yield return null;
	}
}
}
