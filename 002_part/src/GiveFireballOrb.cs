/*
 * Fireball fuel pickup. Start may lower the amount at random and writes it into a sibling text
 * mesh. When the player touches the trigger it plays a celebration animation, adds the fuel,
 * spawns a burst and removes the whole pickup.
 */
using UnityEngine;

public class GiveFireballOrb : MonoBehaviour {
	
	public int giveFireballAmount = 25;
	public GameObject destroyParticle;
	public AudioClip pickupAudio;
	public bool randomNum;
	
	ParticleSystem ps;
	
	GameObject player;
	Animation playerAnimations;
	Player playerScript;
	
	GameObject fireballIcon;
	
	Transform displayAmount;
	
	void Start(){
		fireballIcon = GameObject.Find("Fireball Icon");
		
		if(randomNum){
			// The integer overload excludes 10, so the default 25 becomes 16 to 25.
			giveFireballAmount -= Random.RandomRange(0, 10);	
		}
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent("Player") as Player;
		playerAnimations = (Animation)player.GetComponentInChildren(typeof(Animation));
		
		//display amount
		displayAmount = transform.parent.FindChild("Text Display Amount");
		((TextMesh)displayAmount.GetComponent(typeof(TextMesh))).text = ""+giveFireballAmount;
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.name == "Player"){
			
			if(!playerScript.CandleJump.isPlaying){
				playerScript.CandleHappy.Play();
			}
			
			playerAnimations["Candle Celebration L"].speed = 1.2f;
			playerAnimations["Candle Celebration R"].speed = 1.2f;
			
			// lastInput 0 picks the right-facing celebration, any other value the left-facing one.
			if(playerScript.lastInput == 0){
				playerAnimations.CrossFade("Candle Celebration R");
			} else { 
				playerAnimations.CrossFade("Candle Celebration L");
			}
			
			displayAmount.active = true;
			playerScript.candleFire = true;
			playerScript.shootFuel += giveFireballAmount;
			GameObject clone = (GameObject)Instantiate(destroyParticle, transform.position, transform.rotation);
			fireballIcon.animation.Play("UI Fireball Animation");
			// Destroying the parent also removes the amount label.
			Destroy(transform.parent.gameObject);
		}
	}
}
