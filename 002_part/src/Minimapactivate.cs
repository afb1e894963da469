/*
 * Shows the world map UI once the Map button has been pressed, as long as the game isn't over and
 * the in-game map has been collected. Otherwise the map is kept hidden. mapEngaged latches on the
 * first press and is never cleared, so the map reappears by itself whenever both conditions hold
 * again.
 */
using UnityEngine;

public class Minimapactivate : MonoBehaviour {
	
	GameObject player;
	Player playerScript;
	
	public Transform worldMap;
	
	GameObject ingameMapObject;
	MapCollect mapCollectScript;
	
	bool mapEngaged;
	// Use this for initialization
	public void Start () {
		player = GameObject.Find("Player");
		playerScript = (Player) player.GetComponent("Player") ;

		// This child lookup replaces whatever was assigned to worldMap in the inspector.
		worldMap = transform.Find("UI Root/Camera/Anchor/WorldMap/Content");
		
		ingameMapObject = GameObject.Find("Map in-Game");
		mapCollectScript = (MapCollect) ingameMapObject.GetComponent("MapCollect") ;

		worldMap.transform.active = false;
		
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(Input.GetButtonDown("Map"))
		{
			mapEngaged = true;
		}
		
		if(playerScript.GameOver == true || mapCollectScript.mapFound == false){
			worldMap.transform.active = false;
		}else if(playerScript.GameOver == false && mapCollectScript.mapFound == true && mapEngaged == true){
			worldMap.transform.active = true;
		}
	}
}
