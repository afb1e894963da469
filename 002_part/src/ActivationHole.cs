using UnityEngine;
using System.Collections;

/// <summary>
/// One shot toggles every linked object. object1's activateObject state picks the direction for all
/// six, and the player has no control for about 5 seconds (1.5 + 1 + 1.5 + 1) while the camera
/// visits object1.
/// </summary>
[System.Serializable]
public class ActivationHole : MonoBehaviour
{
	public GameObject object1, object2, object3, object4, object5,object6; //allows for up to 6 activation objects, inputted in the right order through the GUI.
	activateObject activateScript; //Allows for the activate script to be used.
	GameObject MainCamera; //References where the MainCamera is at.
	GameObject player; //References where the player is at.
	bool fireBallInHole; //sets fireball in hole to false.
	Player playerScript; //Connects player script to ActivationHole script.
	CameraAttributes camMainScript; //Connects CameraAttributes script to ActivationHole script.
	Transform particleStart; //The particle system played when the hole is hit.

	void Start ()
	{
		MainCamera = GameObject.FindWithTag("MainCamera"); //Connects GameObject to the main camera properties.
		player = GameObject.Find("Player");//Connects GameObject to player properties.
		particleStart = transform.FindChild("Light"); //Connects transform's child to the light transform component.
		playerScript = (Player)player.GetComponent("Player"); //Gets Player Script properties from GameObject player.
		camMainScript = (CameraAttributes)MainCamera.GetComponent("CameraAttributes"); //Gets Camera Attributes properties from GameObject MainCamera.
		// object1 is required: this line and both sequences use it before any null check.
		activateScript = (activateObject)object1.GetComponent("activateObject"); //Gets activateObject properties from GameObject object1.
	}

	void Update ()
	{
		// The trigger only sets a flag, so several hits in one frame start a single toggle.
		if(fireBallInHole == true) //Sequence after shooting into the hole.
		{
			fireBallInHole = false; //sets the fireball in the hole back to false.
			if(activateScript.activate == true) //activationScript is in the on position
				StartCoroutine(turnOff()); //Turns off item/block.
			else if(activateScript.activate == false)//activationScript is in the off position
				StartCoroutine(turnOn());//Turns on item/block.
		}
	}
	
	void OnTriggerEnter(Collider hit) //If fireball is within the hole's range, 'hit' the circular portion of the hole.
	{
		// Only copies of a prefab named Bullet match this name.
		if(hit.gameObject.name == "Bullet(Clone)")//If the orajectile hits the hole
		{
			audio.Play (); //play sound
			fireBallInHole = true; //Fireaball does hit the hole.
		}
	}

	IEnumerator turnOff() //Turn off sequence
	{
		particleStart.particleSystem.Play (); //Turns on the visual particle effects of the hole turning on.
		playerScript.GameOver = true; //Disables some of the player's functionality.
		playerScript.CanJump = false;
		playerScript.CanDamage = false;
		yield return new WaitForSeconds(1.5f); //Waits a second and a half before the camera moves. This works same as turnOn                              
		// Tripled here and divided by 3 at the end, e.g. .3 becomes .9 while the camera travels,
		// then .3 again.
		camMainScript.smoothTime = camMainScript.smoothTime * 3; //Triples the smooth time, making the camera move slower. 
		camMainScript.target = object1.transform;//Changes the camera's target onto the object you activate, in this case, the trapezoidal block.
		yield return new WaitForSeconds(1); //waits a second before camera zooms in.
		// Each linked object needs an activateNo method; SendMessage by default reports an error
		// when nothing receives it. Empty slots are skipped.
		if(object1 != null) //Checks to see if one block/item is active
			object1.SendMessage("activateNo", true); //true and false statements are called during this
		if(object2 != null)
			object2.SendMessage("activateNo", true);
		if(object3 != null)
			object3.SendMessage("activateNo", true);
		if(object4 != null)
			object4.SendMessage("activateNo", true);
		if(object5 != null)
			object5.SendMessage("activateNo", true);
		if(object6 != null)
			object6.SendMessage("activateNo", true);
		yield return new WaitForSeconds(1.5f); //waits a second and a half before the camera returns to the character
		camMainScript.target = player.transform; //As the character zooms back in, the camera will set it target to the palyer's transform.
		yield return new WaitForSeconds(1); //Waits a second for the camera to reach the player.
		camMainScript.smoothTime = camMainScript.smoothTime/3; //After camera has found the player, the camera's speed returns to normal. 
		playerScript.GameOver = false;//Player can now have control of his movement and actions.
		playerScript.CanJump = true;
		playerScript.CanDamage = true;
	}

	IEnumerator turnOn() //Turn on sequence.
	{
		particleStart.particleSystem.Play (); //Turns on Particles.
		playerScript.GameOver = true;//True and false statements after, remove control over the player when the items are activated (or deactivated), and restores it after gaining control.
		playerScript.CanJump = false;
		playerScript.CanDamage = false;
		yield return new WaitForSeconds(1.5f); //Waits a second and a half before the camera moves. This works same as turnOff.
		camMainScript.smoothTime = camMainScript.smoothTime * 3; //Triples the smooth time, making the camera move slower. 
		camMainScript.target = object1.transform;//Changes the camera's target onto the object you activate, in this case, the trapezoidal block.
		yield return new WaitForSeconds(1); //waits a second before camera zooms in.
		// Same steps as turnOff, but sends activateYes.
		if(object1 != null) //Checks to see if one block/item is active
			object1.SendMessage("activateYes", true); //true and false statements are called during this
		if(object2 != null)
			object2.SendMessage("activateYes", true);
		if(object3 != null)
			object3.SendMessage("activateYes", true);
		if(object4 != null)
			object4.SendMessage("activateYes", true);
		if(object5 != null)
			object5.SendMessage("activateYes", true);
		if(object6 != null)
			object6.SendMessage("activateYes", true);
		yield return new WaitForSeconds(1.5f); //waits a second and a half before the camera returns to the character
		camMainScript.target = player.transform; //As the character zooms back in, the camera will set it target to the palyer's transform.
		yield return new WaitForSeconds(1);//Waits a second for the camera to reach the player.
		camMainScript.smoothTime = camMainScript.smoothTime/3;//After camera has found the player, the camera's speed returns to normal.
		playerScript.GameOver = false; //Player can now have control of his movement and actions.
		playerScript.CanJump = true;
		playerScript.CanDamage = true;
	}
	
}
