/*
 * Flickers this object's renderer at random intervals. Every 2 to 4 seconds (the integer
 * Random.Range excludes 5), Update starts three on/off blinks of 0.05 s each, about 0.3 s in all,
 * ending hidden.
 */
using UnityEngine;
using System.Collections;

public class CloudBarrierWarning : MonoBehaviour
{


float nextSpawn;
Color cloudOriginalColor;

public virtual void Start (){

}	

public virtual void Update (){
		if(Time.time >= nextSpawn ){
		StartCoroutine(changeColor());
		
		nextSpawn = Time.time + Random.Range(2,5);

	}
}

public virtual IEnumerator changeColor (){
	
	transform.renderer.enabled = true;
	yield return new WaitForSeconds(0.05f);
	transform.renderer.enabled = false;
	yield return new WaitForSeconds(0.05f);
	transform.renderer.enabled = true;
	yield return new WaitForSeconds(0.05f);
	transform.renderer.enabled = false;	
	yield return new WaitForSeconds(0.05f);
	transform.renderer.enabled = true;
	yield return new WaitForSeconds(0.05f);
	transform.renderer.enabled = false;	
	yield return new WaitForSeconds(0.05f);
	
}
}
