/*
 * Each frame pulls every live particle's x toward the emitter's x by (remaining lifetime / start
 * lifetime) / 10. A fresh particle closes 10% of the gap, a half-spent one 5%, and a dying one
 * almost none.
 */
using UnityEngine;

public class FlameParticleEffects : MonoBehaviour {

	public Player player;
	ParticleSystem ps;
	
	void Start () {
		ps = GetComponent<ParticleSystem>();
	}
	
	void Update () {
		ParticleSystem.Particle[] pArray = new ParticleSystem.Particle[ps.particleCount];
		int pCount = ps.GetParticles(pArray);
		
		for (int i = 0; i < pCount; ++i) 
		{
			float pPosX;
			pPosX = Mathf.Lerp (pArray[i].position.x, this.transform.position.x, ((1 - ((pArray[i].startLifetime - pArray[i].lifetime) / pArray[i].startLifetime)) / 10.0f));
			pArray[i].position = new Vector3(pPosX, pArray[i].position.y, pArray[i].position.z);
		}
		ps.SetParticles(pArray, pCount);
	}

}
