/*
 * A collectible present that destroys its parent object when presentLifeTime runs out, when the
 * player dies, or when the player touches it. A touch also adds one to the static count that
 * XmasTreeFight checks.
 */
using UnityEngine;

public class XmasPresent : MonoBehaviour {
		
	public AudioClip collectSound;
	public float presentLifeTime = 5;
	
	private GameObject player;
	private Player playerScript;
	
	private GameObject xmasTree;
	private XmasTreeFight xmasTreeScript;

	// Use this for initialization
	public virtual void Start () {
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		
		xmasTree = GameObject.Find("Tree - Fighting Xmas");
		xmasTreeScript = xmasTree.GetComponent("XmasTreeFight") as XmasTreeFight;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		presentLifeTime -= Time.deltaTime;
		
		if(presentLifeTime <= 0 || playerScript.bIsDead) Destroy(transform.parent.gameObject);
		
	}
	
	public virtual void OnTriggerEnter(Collider hit){
		
	if(hit.name == "Player"){
			
			// PlayClipAtPoint plays on a separate temporary source, so the sound keeps going after
			// the parent is destroyed.
			AudioSource.PlayClipAtPoint(collectSound, transform.position);
			
		transform.parent.gameObject.collider.active = false;
		
		XmasTreeFight.presentsCollected += 1;
		Destroy(transform.parent.gameObject);
		
		
		
		}
		
	}
}
