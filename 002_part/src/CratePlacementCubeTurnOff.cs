using UnityEngine;
using System.Collections;

//This Script is used to deactivate the the "Best Practices" signs on the 
//ground in level 6. This script currently won't work with an image so it
//must be a 3d object

public class CratePlacementCubeTurnOff : MonoBehaviour {
	
	//state variables
	private bool crateInPlace;
	private Vector3 scaleOriginal;
	
	void Start () {
		scaleOriginal = transform.localScale;
	}
	
	//grows the cube briefly, then hides it once a crate has been placed on it
	IEnumerator OnTriggerEnter (Collider hit) {
		// crateInPlace is set only after the growth, so a second crate entering meanwhile starts
		// another run.
		if(hit.gameObject.tag == "Pushable" && crateInPlace == false){
			// Twelve steps of 0.1 add 1.2 per axis. Each wait lasts at least one frame, so at 60
			// fps the growth takes about 0.2 s instead of the nominal 0.15 s.
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.01f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			
			transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
			
			yield return new WaitForSeconds(0.015f);
			

			
			// Only the renderer is hidden. The trigger stays, and crateInPlace blocks any repeat.
			transform.renderer.enabled = false;
			crateInPlace = true;

						
			// The scale is reset after hiding, so the cube returns at its original size if it is
			// shown again.
			transform.localScale = scaleOriginal;
		}
	}
}
