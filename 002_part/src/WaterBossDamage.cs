using UnityEngine;
using System.Collections;

/// <summary>
/// Coloured target on the boss. A bullet on red lowers bossHealth by 1 and a bullet on blue raises
/// it by 1.
/// </summary>
public class WaterBossDamage : MonoBehaviour {
	
	private GameObject boss;
	private AI_Water_Boss1 bossScript;
	private bool bossIsHit;
	private bool bossWasResting;
	private int changeColor;
	private ParticleSystem ps;
	private float psEmitSpeedOriginal;
	private float psEmitRateOriginal;
	
	
	
	// Use this for initialization
	public virtual void Start () {
		boss = GameObject.Find("Water Boss");
		bossScript = boss.GetComponent("AI_Water_Boss1") as AI_Water_Boss1;
		
		psEmitRateOriginal = particleSystem.emissionRate;
		psEmitSpeedOriginal = particleSystem.startSpeed;
		
		assignColor();
	}
	
	public virtual IEnumerator OnCollisionEnter(Collision hit){
		// bossIsHit is set before the 0.2 second wait, so another bullet landing in that window
		// does not count.
		if( hit.gameObject.name == "Bullet(Clone)" && gameObject.renderer.material.color == Color.red && !bossIsHit){
				bossScript.bossHealth -= 1;
			bossIsHit = true;
			audio.Play();
			particleSystem.startSpeed = psEmitSpeedOriginal * 6;
			yield return new WaitForSeconds(0.2f);
			particleSystem.emissionRate = 0;
			particleSystem.startSpeed = psEmitSpeedOriginal;
		
		}else if(hit.gameObject.name == "Bullet(Clone)" && gameObject.renderer.material.color == Color.blue && !bossIsHit){
			bossScript.bossHealth += 1;
			bossIsHit = true;
			particleSystem.startSpeed = psEmitSpeedOriginal * 6;
			yield return new WaitForSeconds(0.2f);
			particleSystem.emissionRate = 0;
			particleSystem.startSpeed = psEmitSpeedOriginal;
			
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The colour is re-rolled once as each rest ends, which also re-arms the hit and restores
		// emission.
		if(!bossScript.bossResting && bossWasResting) assignColor();
		bossWasResting = bossScript.bossResting;
		
	}
	
	public virtual void  assignColor (){
		
		// The int range gives 0 to 9, so 0 to 5 is blue (6 in 10) and 6 to 9 is red (4 in 10).
		changeColor = Random.Range(0, 10);
		
		if( changeColor <= 5 ) {
			gameObject.renderer.material.color = Color.blue;
			particleSystem.startColor = Color.blue;
		}else{
			gameObject.renderer.material.color = Color.red;
			particleSystem.startColor = Color.red;
		}
		
		// Re-arms the target and restores the emission that a hit set to 0.
		bossIsHit = false;
			
			particleSystem.emissionRate = psEmitRateOriginal;
		
	}
}
