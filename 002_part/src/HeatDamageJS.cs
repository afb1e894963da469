/*
 * Drains the player's health while the player stands in a heat trigger. On entry a repeating drain
 * starts, with the first tick at once and then one every three seconds. On exit the drain is
 * cancelled and the melt particles and sound stop. Visibility callbacks switch the component's
 * enabled state.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class HeatDamageJS : UnityEngine.MonoBehaviour
{
	public int damage;
	
	public float damageRate;
	
	private bool damageAgain;
	
	private bool dealtDamage;
	
	private UnityEngine.GameObject player;
	
	private Player playerScript;
	
	private UnityEngine.ParticleSystem meltPS;
	
	public HeatDamageJS()
	{
		damageRate = 1;
		damageAgain = true;
	}
	
	public virtual void Start()
	{
		player = UnityEngine.GameObject.Find("Player");
		playerScript = ((Player)player.GetComponent("Player"));
		meltPS = playerScript.MeltParticleSystem;
	}
	
	public virtual void OnBecameInvisible()
	{
		this.enabled = false;
	}
	
	public virtual void OnBecameVisible()
	{
		this.enabled = true;
	}
	
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider hit)
	{
		if (hit.gameObject.Equals(player) && damageAgain) {
			// damageAgain stops a second InvokeRepeating from starting if the player re-enters
			// within damageRate seconds.
			damageAgain = false;
			InvokeRepeating("drain", 0, 3);
			yield return new UnityEngine.WaitForSeconds(damageRate);
			damageAgain = true;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider hit)
	{
		if (hit.gameObject.Equals(player)) {
			meltPS.Stop();
			playerScript.candleHurting = false;
			CancelInvoke();
			this.audio.Stop();
		}
	}
	
	public virtual void drain()
	{
		if (!playerScript.bIsDead) {
			meltPS.Play();
			this.audio.Play();
			// The damage is taken from healthCur here, so the Damage call passes zero.
			playerScript.healthCur -= damage;
			playerScript.Damage(0, true);
		}
	}
	
	public virtual void Main()
	{
	}
}
