using UnityEngine;

public class DestroyParticle : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Removes the object once no particles remain alive.
		if(!particleSystem.IsAlive())//if the hit effect finished
			Destroy(gameObject);//destroy the object
	}
}
