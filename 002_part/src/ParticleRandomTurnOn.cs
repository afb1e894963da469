/*
 * Loops forever: it waits 0.1–0.4 s, switches emission off for a whole 1 to 4 seconds, then
 * restores particleNum per second.
 */
using UnityEngine;
using System.Collections;

public class ParticleRandomTurnOn : MonoBehaviour {
	
	public int particleNum = 15;
	
	public IEnumerator Start () 
	{
		while(true){
			
			yield return new WaitForSeconds(Random.Range(0.1f,0.4f));
			transform.particleSystem.emissionRate = 0;
			// The integer overload excludes 5, so the pause is 1, 2, 3 or 4 seconds.
			yield return new WaitForSeconds(Random.Range(1,5));
			transform.particleSystem.emissionRate = particleNum;
		}
	}
}
