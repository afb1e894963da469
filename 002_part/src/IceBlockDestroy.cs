/*
 * An ice block that breaks after repeated hits from projectiles. Each hit from a bullet or a boss
 * ice shard removes the projectile, shrinks the block, and plays its sound and particles. When
 * timesHit reaches zero, it spawns destroyParticle and deletes itself.
 */
using System;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;

[Serializable]
public class IceBlockDestroy : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject destroyParticle;
	
	public int timesHit;
	
	public float shrinkHit;
	
	private UnityEngine.GameObject player;
	
	private Player playerScript;
	
	public IceBlockDestroy()
	{
		timesHit = 3;
		shrinkHit = 0.1f;
	}
	
	public virtual void Start()
	{
		player = UnityEngine.GameObject.Find("Player");
		playerScript = ((Player)player.GetComponent("Player"));
	}
	
	public virtual void OnCollisionEnter(UnityEngine.Collision hit)
	{
		if (hit.gameObject.name.Equals("Bullet(Clone)") || hit.gameObject.name.Equals("Ice Shard Boss(Clone)")) {
			timesHit -= 1;
			hit.gameObject.particleSystem.Stop();
			UnityEngine.Object.Destroy(hit.gameObject);
			// With timesHit 3 and shrinkHit 0.1, a block of scale 1 shrinks to 0.9, then 0.8, and
			// breaks on the third hit.
			this.transform.localScale -= new UnityEngine.Vector3(shrinkHit, shrinkHit, shrinkHit);
			this.audio.Play();
			this.transform.particleSystem.Play();
		}
		// This runs on every collision and needs timesHit to reach exactly zero.
		if (timesHit == 0) {
			UnityEngine.GameObject particle = ((UnityEngine.GameObject)Object.Instantiate(destroyParticle, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), UnityEngine.Quaternion.identity));
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
