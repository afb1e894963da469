/*
 * Handles a one-time map pickup in a level. When the object named Player touches it, it flags the
 * HUD, plays effects and saves a per-level PlayerPrefs key. On later loads, that saved key hides
 * the pickup at Start.
 */
using UnityEngine;

[System.Serializable]
public class MapCollect : MonoBehaviour {
	
	public AudioClip collectAudio;
	
	public GameObject destroyParticle;
	
	public GameObject hintParticle;
	
	public bool mapFound = false;
	
	int collectedPreviously;
	GameObject player;
	playerHUD HUDScript;
	GameObject mapHUDIcon;
			
	public virtual void Start () {	
		player = GameObject.Find("Player");
		HUDScript = ((playerHUD)(player.GetComponent(typeof(playerHUD))));
		mapHUDIcon = GameObject.Find("Map HUD");
		// GetInt returns 0 when the key is absent, so a level with nothing saved counts as not
		// collected.
		collectedPreviously = PlayerPrefs.GetInt(Application.loadedLevelName + " - Map = ");
		
		if(collectedPreviously == 1 ) {
		HUDScript.mapIngameFound = true;
		mapFound = true;
		gameObject.renderer.enabled = false;		
		gameObject.collider.enabled = false;	
		 hintParticle.active = false;	
		}
	}
	
	public virtual void OnTriggerEnter ( Collider hit  ) {
		// mapFound stops repeat pickups while the trigger can still fire.
		if(hit.gameObject.name == "Player" && !mapFound) {
			HUDScript.mapIngameFound = true;
			mapHUDIcon.animation.Play();
			Instantiate(destroyParticle);
			AudioSource.PlayClipAtPoint(collectAudio,new Vector3(0,0,0),0.9f);	
			mapFound = true;
			collectedPreviously = 1;
			PlayerPrefs.SetInt(Application.loadedLevelName + " - Map = ", collectedPreviously);
			gameObject.renderer.active = false;		
			gameObject.collider.active = false;
			hintParticle.active = false;
		}
	}
	
	public virtual void Main () {
	}

 }
