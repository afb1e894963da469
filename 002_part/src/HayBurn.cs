/*
 * Turns hay into a one-time fire. The first matching trigger contact spawns a fire object above
 * it, passes it burnTime and plays a sound. After burnTime seconds it spawns destroyParticle and
 * deletes the parent object. Player contact, unless bulletOnly is set, and "Fire Damage(Clone)"
 * objects light it after delay seconds, while "Bullet(Clone)" lights it at once.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;

[Serializable]
public class HayBurn : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject fire;
	
	public float burnTime;
	
	public float delay;
	
	public UnityEngine.GameObject destroyParticle;
	
	/// <summary>
	/// When true, player contact is ignored, but bullets and fire can still light the hay.
	/// </summary>
	public bool bulletOnly;
	
	private bool oneFire;
	
	private UnityEngine.GameObject player;
	
	private Player playerScript;
	
	private UnityEngine.GameObject fireClone;
	
	public HayBurn()
	{
		burnTime = 2;
		delay = 0.25f;
	}
	
	public virtual void Start()
	{
		player = UnityEngine.GameObject.Find("Player");
		playerScript = ((Player)player.GetComponent("Player"));
	}
	
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider hit)
	{
		// oneFire is set before the first wait, so contacts that arrive during the delay cannot
		// start a second burn.
		if (hit.gameObject.name.Equals("Player") && !bulletOnly && !oneFire) {
			oneFire = true;
			yield return new UnityEngine.WaitForSeconds(delay);
			if (this.transform.parent.animation) {
				this.transform.parent.animation.Play();
			}
			// The fire appears half a unit above this object and gets the same burnTime as the
			// wait below.
			fireClone = ((UnityEngine.GameObject)Object.Instantiate(fire, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z), UnityEngine.Quaternion.identity));
			FireDamage fireDamage = ((FireDamage)fireClone.GetComponent(typeof(FireDamage)));
			fireDamage.burnTime = burnTime;
			this.audio.Play();
			yield return new UnityEngine.WaitForSeconds(burnTime);
			Object.Instantiate(destroyParticle, this.transform.position, UnityEngine.Quaternion.identity);
			// Destroying the parent also removes this child trigger object.
			UnityEngine.Object.Destroy(this.transform.parent.gameObject);
		} else if (!oneFire && hit.gameObject.name.Equals("Bullet(Clone)")) {
			oneFire = true;
			if (this.transform.parent.animation) {
				this.transform.parent.animation.Play();
			}
			fireClone = ((UnityEngine.GameObject)Object.Instantiate(fire, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z), UnityEngine.Quaternion.identity));
			FireDamage fireDamage = ((FireDamage)fireClone.GetComponent(typeof(FireDamage)));
			fireDamage.burnTime = burnTime;
			this.audio.Play();
			yield return new UnityEngine.WaitForSeconds(burnTime);
			Object.Instantiate(destroyParticle, this.transform.position, UnityEngine.Quaternion.identity);
			UnityEngine.Object.Destroy(this.transform.parent.gameObject);
		} else if (!oneFire && hit.gameObject.name.Equals("Fire Damage(Clone)")) {
			oneFire = true;
			yield return new UnityEngine.WaitForSeconds(delay);
			if (this.transform.parent.animation) {
				this.transform.parent.animation.Play();
			}
			fireClone = ((UnityEngine.GameObject)Object.Instantiate(fire, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 0.5f, this.transform.position.z), UnityEngine.Quaternion.identity));
			FireDamage fireDamage = ((FireDamage)fireClone.GetComponent(typeof(FireDamage)));
			fireDamage.burnTime = burnTime;
			this.audio.Play();
			yield return new UnityEngine.WaitForSeconds(burnTime);
			Object.Instantiate(destroyParticle, this.transform.position, UnityEngine.Quaternion.identity);
			UnityEngine.Object.Destroy(this.transform.parent.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
