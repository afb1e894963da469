/*
 * Tints the light on the Candle Light object with areaColor while the object named Player is
 * inside this trigger. When it leaves, the color captured in Start is restored, even if the player
 * is still inside another such area.
 */
using UnityEngine;

[System.Serializable]

public class LightChange : MonoBehaviour {
	
	public Color areaColor;
	private GameObject player;
	private object playerScript;
	private GameObject playerLight;
	private Color32 playerLightOriginal;
	private bool playerInTrigger;
	
	// Use this for initialization
	public virtual void Start () {
	
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player");
		playerLight = GameObject.FindGameObjectWithTag("Candle Light");
		playerLightOriginal = playerLight.light.color;
	}

    public virtual void OnTriggerEnter (Collider hit) {
		if(hit.gameObject.name == "Player"){
            playerInTrigger = true;
            playerLight.light.color = areaColor;
        }
    }
	
	public virtual void OnTriggerExit (Collider hit) {
		if(hit.gameObject.name == "Player"){
            playerInTrigger = false;
            playerLight.light.color = playerLightOriginal;
        }
    }
}
