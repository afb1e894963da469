/*
 * Lets the player board and leave the parent balloon at this trigger, and shows on-screen hints
 * for doing so. Start caches the hint, arrow, controls, player components, the balloon's
 * BalloonMove script, its light and its collider. The trigger callbacks set playerEnterTrigger and
 * balloonOnPad. Update reads those flags with the Burn and Jump buttons to call getInBalloon or
 * start getOutBalloon, and it swaps hint textures for keyboard or pad input. While the player is
 * aboard, holding Burn calls balloonUp, which raises the balloon's upward velocity.
 */
using UnityEngine;
using System.Collections;

public class BalloonBoarding : MonoBehaviour
{
	public string messageText1;
	public string messageText2;
	public GUIText message1;
	public GUIText message2;
	public float hintDisplay=5;
	public Texture keyboardButton;
	public Texture xboxButton;
	public Texture PS4Button;
	public Texture keyboardButtonOut;
	public Texture xboxButtonOut;
	public Texture PS4ButtonOut;
	private Texture button;
	private Texture buttonOut;
	public AudioClip hornSound;
	public Texture jumpOut;
	private Texture originalArrowTexture;
	public GUITexture hintBackground;
	public Vector3 control1Pos;
	public Vector3 control2Pos;
	private GUIText Clone1;
	private GUIText Clone2;
	private GUITexture Clone4;
	private GUITexture Clone5;
	private GUITexture hintClone;
	private bool audioPlayed;
	private GameObject player;
	private Player playerScript;
	private Transform hint;
	private Transform arrow;
	private Transform controls;
	//script specific
	public bool playerEnterTrigger=false;
	private CharacterController charControl;
	private RaycastHit hit;
	public bool playerInBalloon=false;
	public bool balloonOnPad=false;
	private BalloonMove balloonScript;
	//balloon child script setup
	private Transform balloon;
	private Transform colliderBox;
	private Transform balloonLight;
	//sounds
	public AudioSource audioIn;
	public AudioSource audioOut;
	public AudioSource audioRise;
	//effect
	public GameObject spawnPart;

	/// <summary>
	/// Every lookup here needs the named children and a "Player" object to exist, or the later uses
	/// in Update fail.
	/// </summary>
	public void Start()
	{
		//find the child transforms in the balloon enter/exit point
		hint=transform.FindChild("Hint 3D");
		arrow=hint.transform.FindChild("Arrow");
		hint.transform.active=false;
		controls=transform.FindChild("Controls");
		//balloon 3D hint setup
		player=GameObject.Find("Player");
		playerScript=(Player)player.GetComponent("Player");
		charControl=(CharacterController)player.GetComponent(typeof(CharacterController));
		balloon=transform.parent;
		balloonScript=(BalloonMove)balloon.GetComponent("BalloonMove");
		originalArrowTexture=arrow.renderer.material.mainTexture;
		balloonLight=transform.parent.FindChild("Light");
		colliderBox=transform.parent.FindChild("Collider");
		// Non-keyboard input uses these Xbox textures.
		button=xboxButton;
		buttonOut=xboxButtonOut;
	}

	public void Update()
	{
		// This runs before the pad check, so the balloon rises anywhere once the player is aboard.
		// On the frame the player boards, playerInBalloon is still false here, so lifting starts
		// on the next frame.
		if(Input.GetButton("Burn")&&playerInBalloon) balloonUp();
		//if player gets killed in balloon
		if(playerScript.bIsDead)
		{
			// Clearing these flags makes the next frames treat the player as outside the trigger
			// and not aboard.
			playerInBalloon=false;
			playerEnterTrigger=false;
			playerScript.inBalloon=false;
		}
		// balloonOnPad is true only while this trigger overlaps a collider tagged
		// BalloonEnterExit. Away from the pad, the hint is hidden and input to board or leave is
		// ignored.
		if(balloonOnPad)
		{
			//if player is in trigger
			if(playerEnterTrigger) hint.transform.active=true;
			// Burn is read as held, so the !playerInBalloon check stops boarding from repeating
			// each frame.
			if(Input.GetButton("Burn")&&playerEnterTrigger&&!playerInBalloon)
			{
				getInBalloon();
				// A Lerp with t 1 returns the target, and the Vector2 widens to z 0. For a point
				// at (10,4), the player lands at (10,3.85,0), under the transform that
				// getInBalloon has just made its parent.
				player.transform.position=Vector3.Lerp(player.transform.position,new Vector2(transform.position.x,transform.position.y-0.15f),1);
			}
			else if(Input.GetButtonDown("Jump")&&playerEnterTrigger&&playerInBalloon)
			{
				StartCoroutine(getOutBalloon());
				// StartCoroutine runs getOutBalloon up to its first wait at once, so the player is
				// already unparented. The player is then placed in world space, for example at
				// (8.5,3.5,0) for a point at (10,4).
				player.transform.position=Vector3.Lerp(player.transform.position,new Vector2(transform.position.x-1.5f,transform.position.y-0.5f),1);
			}
			if(playerInBalloon)
			{
				// Aboard, the controls and light show, the arrow shows the jump-out texture and
				// the hint shows the "out" button.
				controls.transform.active=true;
				balloonLight.transform.active=true;
				arrow.renderer.material.mainTexture=jumpOut;
				if(playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=keyboardButtonOut;
					controls.renderer.material.mainTexture=keyboardButton;
				}
				if(!playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=buttonOut;
					controls.renderer.material.mainTexture=button;
				}
			}
			else
			{
				// Not aboard, the controls and light are off, and the arrow's cached texture from
				// Start is restored.
				controls.transform.active=false;
				balloonLight.transform.active=false;
				arrow.renderer.material.mainTexture=originalArrowTexture;
				if(playerScript.keyboardInput) hint.renderer.material.mainTexture=keyboardButton;
				if(!playerScript.keyboardInput) hint.renderer.material.mainTexture=button;
			}
		}
		else hint.transform.active=false;
	}

	//script specific checks
	public void getInBalloon()
	{
		// Turning off the balloon's collider box and the character controller lets the parented
		// player ride along. The flags on the Player script lock movement and jumping.
		colliderBox.transform.collider.active=false;
		audioIn.Play();
		charControl.enabled=false;
		Instantiate(spawnPart,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
		player.transform.parent=transform;
		playerScript.inBalloon=true;
		playerScript.CantMove=true;
		playerScript.CanJump=false;
		playerInBalloon=true;
	}

	/// <summary>
	/// Undoes getInBalloon at once. The effect spawns after 0.05 s at the player's new position,
	/// and jumping returns 0.3 s after the exit.
	/// </summary>
	public IEnumerator getOutBalloon()
	{
		audioOut.Play();
		colliderBox.transform.collider.active=true;
		charControl.enabled=true;
		player.transform.parent=null;
		playerScript.inBalloon=false;
		playerScript.CantMove=false;
		playerInBalloon=false;
		yield return new WaitForSeconds(0.05f);
		Instantiate(spawnPart,new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.25f);
		playerScript.CanJump=true;
	}

	public void balloonUp()
	{
		// Adds 40 units per second of holding, about 0.67 per frame at 60 fps.
		balloonScript.velocity.y+=40*Time.deltaTime;
		// The particles and rise sound start only when the particles are not already playing, so
		// holding Burn does not restart them each frame.
		if(!playerScript.DamageParticleSystem.isPlaying)
		{
			playerScript.DamageParticleSystem.Play();
			audioRise.Play();
		}
	}

	/// <summary>
	/// The hint hides after hintDisplay seconds. While on the pad, Update turns it back on each
	/// frame as long as the player stays in the trigger.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag=="Player")
		{
			playerEnterTrigger=true;
			hint.transform.active=true;
			if(Clone1==null)
			{
				if(hornSound!=null) AudioSource.PlayClipAtPoint(hornSound,transform.position);
				if(playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=keyboardButton;
				}
				if(!playerScript.keyboardInput)
				{
					hint.renderer.material.mainTexture=button;
				}
			}
			yield return new WaitForSeconds(hintDisplay);
			hint.transform.active=false;
		}
		// This check is reached only when the collider is not the player, or after the player
		// branch's wait.
		if(hit.gameObject.tag=="BalloonEnterExit") balloonOnPad=true;
	}

	/// <summary>
	/// Leaving clears playerInBalloon as well as the trigger flag.
	/// </summary>
	public void OnTriggerExit(Collider hit)
	{
		if(hit.gameObject.tag=="Player")
		{
			playerEnterTrigger=false;
			hint.transform.active=false;
			Destroy(Clone1);
			Destroy(Clone2);
			Destroy(Clone4);
			Destroy(Clone5);
			Destroy(hintClone);
			playerInBalloon=false;
		}
		if(hit.gameObject.tag=="BalloonEnterExit") balloonOnPad=false;
	}
}
