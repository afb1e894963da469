using UnityEngine;
using System.Collections;

public class Wind : MonoBehaviour {
	
	public GameObject wind;		//wind prefab to be instantiated
	public float Speed = 4;			//the force of the wind, here represented as speed, can be set in the editor
	public float spawnTimer = 1;	//The amount of time that elapses till the next instance of a wind object is created
	public float spawnRange = 50; //used to set when to start spawning wind if the player is near
	public float timerVariance = 1;
	public Transform spawnPoint;	//The point from which the wind is shot
	private float nextSpawn;
	private float audioVolOriginal;
	private bool volumeUp = false;
	private GameObject windClone; //clone of the wind prefab that we're going to spawn
	private bool cloudDisappear = false;
	private Transform windSwirl;

	private bool timerUp = true;//used to check if the timer is up
	
	private float currentPlayerRange;
	private GameObject player;
	private Player playerScript;
	
	//Changes the wind's direction depending on the sign of its speed
	IEnumerator createWind()
	{
		// Blocks new spawns until the wait at the end finishes.
		timerUp = false;
		
		windSwirl.particleSystem.Play();
		
		// The swirl plays for 1 s before the wind object appears.
		yield return new WaitForSeconds(1);
		
		windClone = (GameObject)Instantiate(wind, new Vector3(spawnPoint.position.x, spawnPoint.position.y, spawnPoint.position.z), transform.rotation);
		
		// A negative Speed turns the particles by about pi radians, a half turn.
		if(Speed < 0)
			windClone.transform.particleSystem.startRotation = 3.14f;
		else
            windClone.transform.particleSystem.startRotation = 0;
			

		// Only x is replaced. The prefab body's y and z velocity are kept.
		Vector3 velocity = windClone.rigidbody.velocity;
		velocity.x = Speed; //Moves the wind towards the side it is facing at a certain speed
		windClone.rigidbody.velocity = velocity;
		// Random wait between spawnTimer/timerVariance and spawnTimer. Example: 4 and 2 gives 2–4
		// s; the defaults give exactly 1 s.
		yield return new WaitForSeconds(Random.Range(spawnTimer/timerVariance, spawnTimer));
		timerUp = true;
	}
	
	void Start()
	{
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
		// The swirl particles are on the "Spawn Point" child.
		windSwirl = transform.FindChild("Spawn Point");
	}
	
	void Update()
	{
		//after a timer goes off it spawns a wind
		if(timerUp && currentPlayerRange < spawnRange)
		{
			StartCoroutine(createWind());
		}
		// The check above uses the previous frame's distance. On the first frame the field is
		// still 0, which is below spawnRange.
		currentPlayerRange = Vector3.Distance(transform.position, player.transform.position);
	}
}
