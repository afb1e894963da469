/*
 * Spins with speeds picked in Start; integer Random.Range excludes its maximum, so spinX is always
 * 0, spinY 0–9 and spinZ 0–49 per second.
 */
using UnityEngine;

[System.Serializable]
public class SpinningObject : MonoBehaviour
{
	private int spinX;
	private int spinY;
	private int spinZ;
	
	public virtual void  Start (){
		spinX = Random.Range(0, 0);
		spinY = Random.Range(0, 10);
		spinZ = Random.Range(0, 50);
	}
	
	public virtual void  Update (){
		transform.Rotate(spinX, spinY * Time.deltaTime, spinZ * Time.deltaTime);
	}
	
	public virtual void  Main (){
	}
}
