/*
 * Moves an enemy up and down around its spawn point and poisons the player while the player stays
 * close. Start caches the player's Player script and the Lightning scripts on the "Marker" and
 * "Marker2" children of "Orbs", so all of these must exist when the scene starts. Each Update
 * copies the stored velocity into the rigidbody and reverses it at the edge of the patrol range.
 * It then calls exactly one of poison or unPoison, which use two countdowns to set and clear the
 * Player's shared poisoned flag.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;

[Serializable]
public class Green_Meanie_Enemy : UnityEngine.MonoBehaviour
{
	public float Speed;
	
	public float travelDistance;
	
	public int damageAmount;
	
	public int grabDistance;
	
	/// <summary>
	/// Seconds the player must stay in range without a break before being poisoned.
	/// </summary>
	public float poisonTimer;
	
	private float poisonTimerOriginal;
	
	/// <summary>
	/// Seconds before the poisoned flag clears; this counts down only while the player is poisoned.
	/// </summary>
	public float unPoisonTimer;
	
	private float unPoisonTimerOriginal;
	
	private UnityEngine.Vector3 startingPosition;
	
	private UnityEngine.Vector2 velocity;
	
	private UnityEngine.GameObject player;
	
	private Player playerScript;
	
	/// <summary>
	/// Set once the enemy passes travelDistance, so the direction flips once per trip and not on
	/// every frame it stays past the limit.
	/// </summary>
	private bool Switch;
	
	private UnityEngine.Vector2 originalVelocity;
	
	private bool hitCounted;
	
	private UnityEngine.Transform orbs;
	
	private UnityEngine.Transform lightning1;
	
	private Lightning lightningScript1;
	
	private UnityEngine.GameObject lightningOriginalTarget1;
	
	private UnityEngine.Transform lightning2;
	
	private Lightning lightningScript2;
	
	private UnityEngine.GameObject lightningOriginalTarget2;
	
	private UnityEngine.Vector2 playerPos;
	
	private UnityEngine.Vector2 target1Pos;
	
	private UnityEngine.Vector2 target2Pos;
	
	public Green_Meanie_Enemy()
	{
		Speed = 2;
		travelDistance = 2;
		damageAmount = 1;
		grabDistance = 3;
		poisonTimer = 2;
		unPoisonTimer = 5;
	}
	
	public virtual void Start()
	{
		player = UnityEngine.GameObject.Find("Player");
		playerScript = ((Player)player.GetComponent("Player"));
		orbs = this.transform.FindChild("Orbs");
		lightning1 = orbs.transform.FindChild("Marker");
		lightningScript1 = ((Lightning)lightning1.GetComponent("Lightning"));
		lightningOriginalTarget1 = lightningScript1.targetObject;
		lightning2 = orbs.transform.FindChild("Marker2");
		lightningScript2 = ((Lightning)lightning2.GetComponent("Lightning"));
		lightningOriginalTarget2 = lightningScript2.targetObject;
		startingPosition = this.transform.position;
		velocity.y = Speed;
		poisonTimerOriginal = poisonTimer;
		unPoisonTimerOriginal = unPoisonTimer;
	}
	
	public virtual void Update()
	{
		this.rigidbody.velocity = velocity;
		float distance = UnityEngine.Vector3.Distance(this.transform.position, startingPosition);
		float playerDistance = UnityEngine.Vector3.Distance(this.transform.position, player.transform.position);
		// With Speed 2 and travelDistance 2, the enemy flips to -2 once it is more than 2 units
		// above its start. It comes back inside that range, which clears Switch, then flips upward
		// again 2 units below. A zero speed never flips.
		if (distance > travelDistance && !Switch && velocity.y != 0) {
			Switch = true;
			velocity.y *= -1;
		}
		if (distance < travelDistance && Switch && velocity.y != 0) {
			Switch = false;
		}
		// The two conditions are exact opposites, so each frame runs one of the two methods.
		if (playerDistance <= grabDistance && !playerScript.poisoned) {
			poison();
		}
		if (playerDistance > grabDistance || playerScript.poisoned) {
			unPoison();
		}
	}
	
	public virtual void poison()
	{
		lightningScript1.targetObject.transform.position = new UnityEngine.Vector2(player.transform.position.x + 0.1f, player.transform.position.y + 0.25f);
		lightningScript2.targetObject.transform.position = new UnityEngine.Vector2(player.transform.position.x - 0.1f, player.transform.position.y + 0.4f);
		poisonTimer -= UnityEngine.Time.deltaTime;
		if (!this.audio.isPlaying) {
			this.audio.Play();
		}
		// With poisonTimer 2, damage lands once after two unbroken seconds in range, and the
		// poisoned check stops it from repeating.
		if (poisonTimer <= 0 && !playerScript.poisoned) {
			playerScript.poisoned = true;
			playerScript.DamageAmount(damageAmount, false);
		}
	}
	
	public virtual void unPoison()
	{
		lightningScript1.targetObject.transform.position = new UnityEngine.Vector2(this.transform.position.x + 0.5f, this.transform.position.y);
		lightningScript2.targetObject.transform.position = new UnityEngine.Vector2(this.transform.position.x - 0.5f, this.transform.position.y);
		this.audio.Stop();
		if (playerScript.poisoned) {
			unPoisonTimer -= UnityEngine.Time.deltaTime;
		}
		if (unPoisonTimer <= 0) {
			playerScript.poisoned = false;
			unPoisonTimer = unPoisonTimerOriginal;
		}
		// Resetting here means that even a brief exit from range restarts the poison countdown.
		poisonTimer = poisonTimerOriginal;
	}
	
	public virtual System.Collections.IEnumerator OnTriggerStay(UnityEngine.Collider hit)
	{
		if (hit.name.Equals("Player") && !hitCounted) {
			hitCounted = true;
			playerScript.DamageAmount(damageAmount, false);
			// hitCounted limits contact damage to one hit per half second while the player stays
			// in the trigger.
			yield return new UnityEngine.WaitForSeconds(0.5f);
			hitCounted = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
