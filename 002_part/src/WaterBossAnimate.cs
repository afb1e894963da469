/*
 * Plays the boss's left attack clip at half speed on a fixed timetable once the object starts.
 * Start runs as a coroutine, so each WaitForSeconds pauses it between Play calls, and it ends
 * after the last wait without looping.
 */
using UnityEngine;
using System.Collections;

public class WaterBossAnimate : MonoBehaviour {
	
	private Animation animationController;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		animationController = this.GetComponentInChildren(typeof(Animation)) as Animation;
		
		// Speed 0.5 makes the clip run at half its authored rate, so a one-second clip would take
		// two seconds against the one-second gaps below.
		animation["Water Boss Attack Left"].speed = 0.5f;
		
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		// The doubled wait leaves a two-second gap, which splits the fifteen Play calls into a run
		// of eight and a run of seven.
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);
		animation.Play("Water Boss Attack Left");
		
		yield return new WaitForSeconds(1f);

	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
}
