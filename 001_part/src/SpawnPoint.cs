using UnityEngine;

/// <summary>
/// Trigger that turns a camp on, makes it the player's respawn point and shows a notice until the
/// player walks out.
/// </summary>
public class SpawnPoint : MonoBehaviour {
	
	public GUIText spawnMessage1;
	public GameObject spawnPoint = null;
	private bool messagePlayed;
	
	GUIText clone1;
	GUIText clone2;
	
	
	public ParticleSystem  fire;
	public ParticleSystem  smoke;
	
	public AudioClip spawn;
	public Light lightOn;
	private bool soundPlayed;
	public GUITexture hintBackground;
	private GUITexture hintClone;
	private Transform halo;
	private Player player;
	
	void Start() {
		player = (Player)GameObject.Find("Player").GetComponent("Player");
		halo = transform.FindChild("Halo");
	}
	// This function will occur when the player object enters the collider
	void OnTriggerEnter(Collider other) {
		// Checks to see if the object that entered the collider is the player by taking in the name "Player"
		if(other.name == "Player" && player.spawn != spawnPoint)
		{
			fire.Play();
			lightOn.range = 4;
			smoke.Play();
			halo.active = true;
			// Setting spawn here makes the guard above fail on later entries, so the camp lights
			// and plays its sound once per switch of spawn point.
			player.spawn = spawnPoint;
			audio.PlayOneShot (spawn);
			
			// clone1 is destroyed on exit, so this test alone would not stop the notice
			// reappearing; messagePlayed does that.
			if (clone1 == null)
			{
				if(spawnMessage1 != null && !messagePlayed)
				{
					// Creates a GUI text message that tells the player the camp has been activated.
					clone1 = Instantiate(spawnMessage1, new Vector3(0.5f,0.23f, 15) , Quaternion.identity)as GUIText;
					clone1.transform.guiText.active = true;
					clone1.guiText.text = "Camp Activated";
				}
				
				if(hintBackground != null && !messagePlayed)
				{
					hintClone = Instantiate(hintBackground, new Vector3(0.5f,0.225f,0), Quaternion.identity)as GUITexture;
					hintClone.transform.localScale = new Vector3(0.35f,0.1f,1);
				}
				
			}
			
			messagePlayed = true;
		}
	}
	
	// When the player leaves the trigger the GUI is destroyed
	void OnTriggerExit() {
		Destroy(clone1);
		Destroy(clone2);
		Destroy(hintClone);
	}
}
