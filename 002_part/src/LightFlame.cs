/*
 * Lights the Flame child once, starting its particles, enabling its light and playing a sound,
 * when Player or an object named Bullet(Clone) enters. The light's enabled state marks it as lit.
 */
using UnityEngine;

[System.Serializable]

public class LightFlame : MonoBehaviour {

    private GameObject player;
    private Player playerScript;
	private Transform flame;
    
    // Use this for initialization
	public virtual void Start () {
		
        player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
        
		flame = transform.FindChild("Flame");
		
	}
    
    public virtual void OnTriggerEnter (Collider hit) {
        if(hit.gameObject.name == "Player" || hit.gameObject.name == "Bullet(Clone)")
		if(flame.transform.light.enabled == false)
		{
			flame.transform.particleSystem.Play();
			flame.transform.light.enabled = true;
			audio.Play();
		}
    }
}
