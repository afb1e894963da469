/*
 * Works as a checkpoint. When the player enters this trigger and their spawn is not this
 * spawnPoint, it lights the fire, smoke, light and halo, makes spawnPoint the player's respawn
 * target, plays its sound and, on first activation, shows a text and hint background. Leaving the
 * trigger destroys those on-screen clones. Start must find the player and the child named Halo
 * before any trigger event, since both are used there.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPointJS : MonoBehaviour
{
	public GUIText spawnMessage1;
	public GameObject spawnPoint;
	private bool messagePlayed;
	private GUIText clone1;
	private GUIText clone2;
	public ParticleSystem fire;
	public ParticleSystem smoke;
	public Light lightOn;
	private bool soundPlayed;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	private Transform halo;
	private GameObject player;
	private Player playerScript;
	public virtual void  Start (){
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		halo = transform.FindChild("Halo").transform;
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// Comparing with the player's current spawn stops an already active camp from replaying
		// its effects each time it is re-entered.
		if(other.transform.name == "Player" && playerScript.spawn != spawnPoint)
		{		
			fire.Play();
			lightOn.range = 3;
			smoke.Play();
			halo.active = true;
			
			playerScript.spawn = spawnPoint;
			audio.Play();
		
			if(clone1 == null)
			{
				if(spawnMessage1 != null && messagePlayed == false)
				{
					clone1 = (GUIText)(Object.Instantiate(spawnMessage1, new Vector3((0.5f), (0.145f), (15f)), Quaternion.identity));
					clone1.transform.localScale = new Vector3((0.03f), (0.065f), (1f));
					clone1.transform.guiText.active = true;
					
					clone1.guiText.text = "Camp Activated";
				}
				
				if(hintBackground != null && messagePlayed == false)
				{
					hintClone = (GUITexture)(Object.Instantiate(hintBackground, new Vector3((0.5f), (0.145f), (0f)), Quaternion.identity));
					hintClone.transform.localScale = new Vector3(0.25f, 0.085f, 1);
				}
			}
			
			// This runs when the player activates the camp, so the message and hint are created at
			// most once per camp.
			messagePlayed = true;
		}
	}
	
	public virtual void  OnTriggerExit (){
		Destroy(clone1);
		Destroy(clone2);
		Destroy(hintClone);
	}
	
	public virtual void  Main (){
	}
}
