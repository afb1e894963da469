/*
 * Every fireRate seconds, spawns a copy of @object at this transform's position and rotation and
 * pushes it along the negative right axis with force bulletSpeed.
 */
using UnityEngine;

[System.Serializable]
public class SpinningEnemySpawn : MonoBehaviour
{
	
	public GameObject @object;
	public  float fireRate = 1f;
	public float bulletSpeed;
	private float nextSpawn;
	
	public virtual void  Update (){
		if(Time.time >= nextSpawn)
		{
			GameObject clone = (GameObject) Instantiate (@object, transform.position, transform.rotation);
			clone.rigidbody.AddForce(-transform.right * bulletSpeed);
			nextSpawn = Time.time + fireRate;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider hit  ){
	}
	
	public virtual void  Main (){
	}
}
