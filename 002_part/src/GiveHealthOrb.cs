/*
 * Health orb whose particle system sits on the parent. Touching it adds health, stops the particle
 * loop and disables the parent collider. After orbLifeTime seconds it shrinks the particles to
 * zero with the same result. Once the particles die and the player's spawn sound is silent, the
 * parent is destroyed.
 */
using UnityEngine;
using System.Collections;

public class GiveHealthOrb : MonoBehaviour {
	
	public int giveHealthAmount = 25;
	public float orbLifeTime = 5;
	public bool infiniteLife;
	
	ParticleSystem ps;
	bool shrinking;

	GameObject player;
	Player playerScript;
	
	void Start(){
		ps = (ParticleSystem)transform.parent.GetComponent(typeof(ParticleSystem));
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
	}
	
	void Update(){
		orbLifeTime -= Time.deltaTime;
		
		if(ps.IsAlive() == false && playerScript.spawnSound.isPlaying == false){
			Destroy(transform.parent.gameObject);
		}
		
		// shrinking keeps the coroutine from being started again on later frames.
		if(orbLifeTime <= 0 && infiniteLife == false && !shrinking){
			shrinking = true;
			StartCoroutine(scaleObject());
		}
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.name == "Player"){
			playerScript.CandleHappy.Play();
			playerScript.healthCur += giveHealthAmount;
			ps.loop = false;
			transform.parent.gameObject.collider.active = false;
		}
	}
	
	IEnumerator scaleObject(){
		while (ps.startSize > 0){
			// Shrinks by 0.001 per second, so a start size of 0.5 takes 500 seconds to reach zero.
			ps.startSize -= .001f * Time.deltaTime;
			yield return null;
		}
		if(ps.startSize <= 0){
			ps.loop = false;
			transform.parent.gameObject.collider.active = false;
		}
	}
	
}
