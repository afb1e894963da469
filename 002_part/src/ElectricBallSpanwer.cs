using UnityEngine;

/// <summary>
/// The storm cloud of the Smoke Monster fight. It spawns an electric ball every spawnTimer
/// seconds, and SmokeMonsterDamage shortens spawnTimer on every boss hit.
/// </summary>
[System.Serializable]
public class ElectricBallSpanwer : MonoBehaviour
{
	public GameObject electricBall;
	public float spawnTimer = 3f;
	private float nextSpawn;

	public virtual void Start (){
		nextSpawn = Time.time + spawnTimer;
	}

	public virtual void Update (){
		if(Time.time >= nextSpawn)
		{
			Instantiate(electricBall, transform.position, Quaternion.identity);
			nextSpawn = Time.time + spawnTimer;
		}
	}
}
