/*
 * Acts as a weak spot that is drawn only while the boss script reports it is resting. During a
 * rest, each bullet collision takes one point of the boss's health and plays the take-damage clip,
 * then the power-down clip, on the boss.
 */
using UnityEngine;
using System.Collections;

public class WaterBossDamage1 : MonoBehaviour {
		
	private GameObject boss;
	private AI_Water_Boss1 bossScript;
	private bool bossIsHit;
	
	private Vector3 scale;
		private Camera MainCamera;
	
	
	public AudioClip hitSound;
	
	// Use this for initialization
	public virtual void Start () {
		boss = GameObject.Find("Water Boss");
		bossScript = boss.GetComponent("AI_Water_Boss1") as AI_Water_Boss1;
		
		MainCamera = GameObject.FindWithTag("MainCamera").camera;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if(bossScript.bossResting) transform.gameObject.renderer.enabled = true;
	else transform.gameObject.renderer.enabled = false;
		
		
	}
	
	public virtual IEnumerator OnCollisionEnter(Collision hit){
	
	
	
	// No hit flag is checked here, so every bullet collision during a rest counts separately.
	if( hit.gameObject.name == "Bullet(Clone)" && bossScript.bossResting){
		
		audio.PlayOneShot(hitSound);
			bossScript.bossHealth -= 1;
		
		
		//animation Stuff
		bossScript.animation["Water Boss Take Damage"].speed = 0.8f;
			bossScript.animation.Play("Water Boss Take Damage");
			bossScript.animation.CrossFade("Water Boss Take Damage", 1);
		
		
			
			//IF HEART
			bossScript.heart.particleSystem.Play();
			MainCamera.transform.animation.Play();
			// The 0.4 second pause lets the take-damage clip show before the cross-fade to
			// power-down.
			yield return new WaitForSeconds(0.4f);
			bossScript.animation.CrossFade("Water Boss Power Down", 1);
			bossScript.animation.Play("Water Boss Power Down");
			
		
		}
	}
	
	
	
	
}
