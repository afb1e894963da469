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
		damageRate = ((int)1);
		damageAgain = ((bool)true);
	}
	
	public virtual void Start()
	{
		player = ((UnityEngine.GameObject)UnityEngine.GameObject.Find("Player"));
		playerScript = ((Player)player.GetComponent("Player"));
		meltPS = ((UnityEngine.ParticleSystem)playerScript.MeltParticleSystem);
	}
	
	public virtual void OnBecameInvisible()
	{
		this.enabled = ((bool)false);
	}
	
	public virtual void OnBecameVisible()
	{
		this.enabled = ((bool)true);
	}
	
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider hit)
	{
		// damageAgain keeps the player from re-triggering it for damageRate seconds.
		if (!hit.gameObject.Equals(player) || !((bool)damageAgain)) {
		} else {
			damageAgain = ((bool)false);
			// While the player stays inside, drain repeats every 3 seconds until OnTriggerExit
			// cancels it.
			InvokeRepeating("drain", ((int)0), ((int)3));
			yield return new UnityEngine.WaitForSeconds(damageRate);
			damageAgain = ((bool)true);
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider hit)
	{
		if (!hit.gameObject.Equals(player)) {
		} else {
			meltPS.Stop();
			playerScript.candleHurting = ((bool)false);
			CancelInvoke();
			this.audio.Stop();
		}
	}
	
	public virtual void drain()
	{
		if (((bool)playerScript.bIsDead)) {
		} else {
			meltPS.Play();
			this.audio.Play();
			// Health is cut directly. Damage is called with 0 so no further amount is taken.
			playerScript.healthCur -= damage;
			playerScript.Damage(((float)0), ((bool)true));
		}
	}
	
	public virtual void Main()
	{
	}
}
