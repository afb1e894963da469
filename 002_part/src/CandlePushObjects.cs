using UnityEngine;
using System.Collections;

//Script to give Candle Child the ability to push objects always
//the same distance and the same strength.

public class CandlePushObjects : MonoBehaviour{
	//Space variables
	public int	pushForce;
	public float frequency = .25f;
	
	//internal member variables
	private bool canPush = true;
	private GameObject player;
	private Player playerScript;
	private RaycastHit hit;
	private Animation animationController;
	
	//--------------------------------------------------------------------------
	void Start () {
		player = GameObject.Find("Player"); //grabs the player
		playerScript = player.GetComponent("Player") as Player; //gets the player script
		//get Animation Controllers
		animationController = transform.parent.FindChild("Candle Character").GetComponent(typeof(Animation)) as Animation;
	}
		
	//----------------------------------------------------------------------------
	void Update () {
		//ray coords
		Ray ray_R = new Ray(new Vector2(transform.position.x, transform.position.y + .4f), Vector3.right);
		// The origins are built as Vector2, so the rays always run at z 0 whatever the object's
		// depth. Rays sit 0.4 and 0.3 above the pivot and are 1 unit long.
		Ray ray_R2 = new Ray(new Vector2(transform.position.x, transform.position.y + .3f), Vector3.right);
		
		Ray ray_L = new Ray(new Vector2(transform.position.x, transform.position.y + .4f), -Vector3.right); 
		Ray ray_L2 = new Ray(new Vector2(transform.position.x, transform.position.y + .3f), -Vector3.right); 
		
		
		
		// canPush stays false until pushTimer ends. With frequency .25 that allows at most four
		// pushes a second.
		if (canPush == true){
			// lastInput 1 pushes right and 0 pushes left. Any other value pushes nothing.
			if (Input.GetButtonDown("Push") && (playerScript.lastInput == 1)){
				playerScript.candleScared = false;
				canPush = false;
				
				//shoots out rays to check for a pushable object
				//pushes object right
				if (Physics.Raycast(ray_R, out hit, 1) || Physics.Raycast(ray_R2, out hit, 1)){
					if (hit.collider.tag == "Pushable"){
						// The 25 also lifts the crate slightly, with the default ForceMode.Force.
						hit.rigidbody.AddForce(pushForce, 25, 0);
					}
				}
			
				// The animation and sound play even when nothing was pushed.
				animationController.Play("Candle Push R", PlayMode.StopAll);
				animationController["Candle Push R"].speed = 1.4f;
				audio.Play();
				StartCoroutine(pushTimer());
			}
		
			if (Input.GetButtonDown("Push") && (playerScript.lastInput == 0)){
				playerScript.candleScared = false;
				canPush = false;
				
				//Pushes Object Left
				if (Physics.Raycast(ray_L, out hit, 1) || Physics.Raycast(ray_L2, out hit, 1)){
					if (hit.collider.tag == "Pushable"){
						hit.rigidbody.AddForce(-pushForce, 25, 0);
					}
				}
			
				animationController.Play("Candle Push L", PlayMode.StopAll);
				animationController["Candle Push L"].speed = 1.4f;
				audio.Play();
				StartCoroutine(pushTimer());
			}
		}
	}
	
	//------------------------------------------------------------------------------
	IEnumerator pushTimer(){
		yield return new WaitForSeconds(frequency);
		canPush = true;
	}
}
