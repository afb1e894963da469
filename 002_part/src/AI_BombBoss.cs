/*
 * Fires one bullet: a second after the object starts, it spawns the bullet prefab two units above
 * itself and pushes it along its own negative right axis with force bulletSpeed. The bullet is
 * destroyed one second later.
 */
using UnityEngine; 
using System.Collections; 

[System.Serializable]
public class AI_BombBoss : MonoBehaviour {
	
	bool CantMove = true; 
	
	public GameObject bullet; 
	
	public float bulletSpeed = 10f; 
	
	GameObject shot; 
	
	Animation animationController; 
	
	public virtual IEnumerator Start () {
		animationController = (Animation)GetComponentInChildren(typeof(Animation));
		yield return new WaitForSeconds(1);
		shot = (Instantiate(bullet, new Vector3(transform.position.x,transform.position.y + 2,transform.position.z), transform.rotation) as GameObject);
		shot.rigidbody.AddForce(-transform.right * bulletSpeed);
		Destroy(shot, 1);
	}
	
	public virtual void Main () {
		
	}
}
