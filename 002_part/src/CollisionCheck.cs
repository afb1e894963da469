/*
 * Disables its collider at start unless its z exactly equals locationCheck.
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour
{

public float locationCheck;	

public virtual void Start (){

	if(transform.position.z != locationCheck)
	transform.collider.enabled = false;
}

}
