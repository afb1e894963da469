using UnityEngine;

public class fp : MonoBehaviour
{

GameObject player; 
 object playerScript;
 Vector3 startPosition;


public virtual void Start ()
{

	player = GameObject.Find("Player");
	playerScript = player.GetComponent("Player");

	startPosition = transform.position;

}

public virtual void Update (){


// Whenever it is found inactive, it turns itself back on and returns to where it started.
if(!this.gameObject.active){
this.gameObject.active = true;
transform.position = startPosition;
}

}
}
