/*
 * Scales the particle emission rate and max count to eight per unit of x scale; for example, x 2.5
 * gives a rate of 20 and a max of 20, truncated.
 */
using UnityEngine;

public class ParticleEmissionXScale : MonoBehaviour 
{	
	// Use this for initialization
	public void Start () 
	{
		transform.particleSystem.emissionRate = transform.localScale.x * 8;
		transform.particleSystem.maxParticles = (int)(transform.localScale.x * 8);
	}	
}
