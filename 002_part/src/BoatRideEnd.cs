/*
 * When an object named "Player" enters this trigger, the component starts an ending sequence. It
 * plays the boat's audio and splash particles, sets the player's GameOver flag and clears
 * CanDamage and CanJump. Update then moves the "Boat" child and the caption object toward the
 * detached "Destination" point each frame, while the endStory coroutine shows eight captions one
 * after another, fading each in with changeText and out with fadeText. Whenever the boat sits on
 * the destination, Update stops the splash and restores the three player flags. Start must run
 * first, because the trigger and Update both use the transforms and player script it caches.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable()]
public class BoatRideEnd: MonoBehaviour {
	/// <summary>
	/// Units per second for both the boat and the caption, scaled by Time.deltaTime: with Speed 2
	/// and a 0.02 s frame, each moves at most 0.04 units.
	/// </summary>
	public float Speed;
	public Transform splash;
	/// <summary>
	/// Must carry a TextMesh and a renderer with a material, because changeText and fadeText write
	/// both the string and the material alpha.
	/// </summary>
	public Transform text;
	private GameObject player;
	private Player playerScript;
	/// <summary>
	/// Set once by the first trigger and never reset, so movement continues and the sequence cannot
	/// restart.
	/// </summary>
	private bool startRide=false;
	private Transform DestinationSpot;
	private Transform Platform;
	private Vector3 OriginSpot;

	public virtual void Start() {
		// Start expects direct children named "Boat" and "Destination"; if either is missing, the
		// later dereferences throw.
		Platform=transform.FindChild("Boat");
		DestinationSpot=transform.FindChild("Destination");
		// Detaching keeps the destination's world position, so later movement of this object no
		// longer carries the target with it.
		DestinationSpot.parent=null;
		// The lookup by name runs once, and the Player component is cached for both the trigger
		// and Update.
		player=GameObject.Find("Player");
		playerScript= ((Player)player.GetComponent("Player"));
	}
	
	public virtual void Update() {
		if((startRide==true)){
			// MoveTowards never overshoots, so the boat ends exactly on the destination, which the
			// equality check below relies on.
			Platform.transform.position=Vector3.MoveTowards(Platform.transform.position,DestinationSpot.position,Speed*Time.deltaTime);
			// The caption heads 1 unit left of and 4 units above the destination, at z 0 because
			// the Vector2 converts with z = 0: destination (10,2,5) gives target (9,6,0).
			text.transform.position=Vector3.MoveTowards(text.transform.position,new Vector2((DestinationSpot.position.x-1),(DestinationSpot.position.y+4)),Speed*Time.deltaTime);
		}
		// This check runs every frame whether or not the ride has started, and it keeps reapplying
		// the flags for as long as the boat stays on the destination.
		if((Platform.transform.position==DestinationSpot.position)){
			splash.transform.particleSystem.Stop();
			// These three assignments undo the values set in OnTriggerEnter, handing control back
			// to the player once the boat arrives.
			playerScript.GameOver=false;
			playerScript.CanDamage=true;
			playerScript.CanJump=true;
		}
	}
	
	/// <summary>
	/// The first entry by an object named "Player" plays the audio and starts endStory; startRide
	/// keeps later entries from starting them again.
	/// </summary>
	public virtual void OnTriggerEnter(Collider hit) {
		if((hit.transform.name=="Player")&&(startRide==false)){
			Platform.audio.Play();
			startRide=true;
			splash.transform.particleSystem.Play();
			playerScript.GameOver=true;
			playerScript.CanDamage=false;
			playerScript.CanJump=false;
			// The coroutine runs alongside Update, so the captions follow their own clock whether
			// or not the boat has arrived yet.
			StartCoroutine_Auto(endStory());
		}
	}
	
	/// <summary>
	/// The first caption waits 7 s, and every pair of hold plus 1.5 s gap adds up to a timeline of
	/// about 63.5 s in total. The fades are started without being awaited, so each hold overlaps
	/// its roughly 0.95 s fade-in, and the 1.5 s gap lets a fade-out finish before the next caption
	/// appears.
	/// </summary>
	public virtual IEnumerator endStory() {
		yield return new WaitForSeconds(7);
		StartCoroutine_Auto(changeText("The lone candle has shone brightest"));
		yield return new WaitForSeconds(5);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("but its time has come to pass"));
		yield return new WaitForSeconds(5);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("The stories of the lone candle"));
		yield return new WaitForSeconds(5);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("will be heard across the land"));
		yield return new WaitForSeconds(3.5f);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("Now it is time for our hero to rest"));
		yield return new WaitForSeconds(5);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("and join the heroes of the past"));
		yield return new WaitForSeconds(7);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("until..."));
		yield return new WaitForSeconds(4);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine_Auto(changeText("a new adventure calls"));
		yield return new WaitForSeconds(10);
		StartCoroutine_Auto(fadeText());
		yield return new WaitForSeconds(1.5f);
	}
	
	/// <summary>
	/// The new string is set first, so it shows at the alpha fadeText left behind, normally 0.
	/// Alpha then rises in 20 steps of 0.05 with 0.05 s waits between them, reaching 1.0 after
	/// about 0.95 s.
	/// </summary>
	public virtual IEnumerator changeText(string message) {
		((TextMesh)text.transform.GetComponent(typeof(TextMesh))).text=message;
		// Color is a struct, so each step reads the material color, changes only its alpha and
		// writes it back, which keeps the RGB values.
		Color col= text.transform.renderer.material.color;
		col.a=0.05f;
		text.transform.renderer.material.color=col;
		yield return new WaitForSeconds(0.05f);
		Color col2= text.transform.renderer.material.color;
		col2.a=0.1f;
		text.transform.renderer.material.color=col2;
		yield return new WaitForSeconds(0.05f);
		Color col3= text.transform.renderer.material.color;
		col3.a=0.15f;
		text.transform.renderer.material.color=col3;
		yield return new WaitForSeconds(0.05f);
		Color col4= text.transform.renderer.material.color;
		col4.a=0.2f;
		text.transform.renderer.material.color=col4;
		yield return new WaitForSeconds(0.05f);
		Color col5= text.transform.renderer.material.color;
		col5.a=0.25f;
		text.transform.renderer.material.color=col5;
		yield return new WaitForSeconds(0.05f);
		Color col6= text.transform.renderer.material.color;
		col6.a=0.3f;
		text.transform.renderer.material.color=col6;
		yield return new WaitForSeconds(0.05f);
		Color col7= text.transform.renderer.material.color;
		col7.a=0.35f;
		text.transform.renderer.material.color=col7;
		yield return new WaitForSeconds(0.05f);
		Color col8= text.transform.renderer.material.color;
		col8.a=0.4f;
		text.transform.renderer.material.color=col8;
		yield return new WaitForSeconds(0.05f);
		Color col9= text.transform.renderer.material.color;
		col9.a=0.45f;
		text.transform.renderer.material.color=col9;
		yield return new WaitForSeconds(0.05f);
		Color col10= text.transform.renderer.material.color;
		col10.a=0.5f;
		text.transform.renderer.material.color=col10;
		yield return new WaitForSeconds(0.05f);
		Color col11= text.transform.renderer.material.color;
		col11.a=0.55f;
		text.transform.renderer.material.color=col11;
		yield return new WaitForSeconds(0.05f);
		Color col12= text.transform.renderer.material.color;
		col12.a=0.6f;
		text.transform.renderer.material.color=col12;
		yield return new WaitForSeconds(0.05f);
		Color col13= text.transform.renderer.material.color;
		col13.a=0.65f;
		text.transform.renderer.material.color=col13;
		yield return new WaitForSeconds(0.05f);
		Color col14= text.transform.renderer.material.color;
		col14.a=0.7f;
		text.transform.renderer.material.color=col14;
		yield return new WaitForSeconds(0.05f);
		Color col15= text.transform.renderer.material.color;
		col15.a=0.75f;
		text.transform.renderer.material.color=col15;
		yield return new WaitForSeconds(0.05f);
		Color col16= text.transform.renderer.material.color;
		col16.a=0.8f;
		text.transform.renderer.material.color=col16;
		yield return new WaitForSeconds(0.05f);
		Color col17= text.transform.renderer.material.color;
		col17.a=0.85f;
		text.transform.renderer.material.color=col17;
		yield return new WaitForSeconds(0.05f);
		Color col18= text.transform.renderer.material.color;
		col18.a=0.9f;
		text.transform.renderer.material.color=col18;
		yield return new WaitForSeconds(0.05f);
		Color col19= text.transform.renderer.material.color;
		col19.a=0.95f;
		text.transform.renderer.material.color=col19;
		yield return new WaitForSeconds(0.05f);
		Color col20= text.transform.renderer.material.color;
		col20.a=1.0f;
		text.transform.renderer.material.color=col20;
	}
	
	/// <summary>
	/// This mirrors changeText: alpha drops from 0.95 to 0 in steps of 0.05 with 0.05 s waits,
	/// about 0.95 s in all. It assumes the caption is fully visible and keeps the existing RGB.
	/// </summary>
	public virtual IEnumerator fadeText() {
		Color col= text.transform.renderer.material.color;
		col.a=0.95f;
		text.transform.renderer.material.color=col;
		yield return new WaitForSeconds(0.05f);
		Color col2= text.transform.renderer.material.color;
		col2.a=0.9f;
		text.transform.renderer.material.color=col2;
		yield return new WaitForSeconds(0.05f);
		Color col3= text.transform.renderer.material.color;
		col3.a=0.85f;
		text.transform.renderer.material.color=col3;
		yield return new WaitForSeconds(0.05f);
		Color col4= text.transform.renderer.material.color;
		col4.a=0.8f;
		text.transform.renderer.material.color=col4;
		yield return new WaitForSeconds(0.05f);
		Color col5= text.transform.renderer.material.color;
		col5.a=0.75f;
		text.transform.renderer.material.color=col5;
		yield return new WaitForSeconds(0.05f);
		Color col6= text.transform.renderer.material.color;
		col6.a=0.7f;
		text.transform.renderer.material.color=col6;
		yield return new WaitForSeconds(0.05f);
		Color col7= text.transform.renderer.material.color;
		col7.a=0.65f;
		text.transform.renderer.material.color=col7;
		yield return new WaitForSeconds(0.05f);
		Color col8= text.transform.renderer.material.color;
		col8.a=0.6f;
		text.transform.renderer.material.color=col8;
		yield return new WaitForSeconds(0.05f);
		Color col9= text.transform.renderer.material.color;
		col9.a=0.55f;
		text.transform.renderer.material.color=col9;
		yield return new WaitForSeconds(0.05f);
		Color col10= text.transform.renderer.material.color;
		col10.a=0.5f;
		text.transform.renderer.material.color=col10;
		yield return new WaitForSeconds(0.05f);
		Color col11= text.transform.renderer.material.color;
		col11.a=0.45f;
		text.transform.renderer.material.color=col11;
		yield return new WaitForSeconds(0.05f);
		Color col12= text.transform.renderer.material.color;
		col12.a=0.4f;
		text.transform.renderer.material.color=col12;
		yield return new WaitForSeconds(0.05f);
		Color col13= text.transform.renderer.material.color;
		col13.a=0.35f;
		text.transform.renderer.material.color=col13;
		yield return new WaitForSeconds(0.05f);
		Color col14= text.transform.renderer.material.color;
		col14.a=0.3f;
		text.transform.renderer.material.color=col14;
		yield return new WaitForSeconds(0.05f);
		Color col15= text.transform.renderer.material.color;
		col15.a=0.25f;
		text.transform.renderer.material.color=col15;
		yield return new WaitForSeconds(0.05f);
		Color col16= text.transform.renderer.material.color;
		col16.a=0.2f;
		text.transform.renderer.material.color=col16;
		yield return new WaitForSeconds(0.05f);
		Color col17= text.transform.renderer.material.color;
		col17.a=0.15f;
		text.transform.renderer.material.color=col17;
		yield return new WaitForSeconds(0.05f);
		Color col18= text.transform.renderer.material.color;
		col18.a=0.1f;
		text.transform.renderer.material.color=col18;
		yield return new WaitForSeconds(0.05f);
		Color col19= text.transform.renderer.material.color;
		col19.a=0.05f;
		text.transform.renderer.material.color=col19;
		yield return new WaitForSeconds(0.05f);
		Color col20= text.transform.renderer.material.color;
		// Ending at 0 leaves the caption invisible until the next changeText call sets new text
		// and fades it back in.
		col20.a=0;
		text.transform.renderer.material.color=col20;
	}
}
