/*
 * Walks the world-map player left or right by setting rigidbody velocity directly and plays the
 * matching walk or idle animation.
 */
using UnityEngine;

[System.Serializable]
public class WorldMapController : MonoBehaviour
{
public float speed;

	 public virtual void  Update (){
	 
		// Left wins if both directions are held; the stick counts only beyond 0.8 and the d-pad
		// only at exactly ±1.
		if (Input.GetButton("Move Left") || Input.GetAxis("Horizontal") < -0.8f || Input.GetAxis("Dpad Hor") == -1)
		{

			rigidbody.velocity = new Vector2(-speed, (0 * Time.deltaTime));
			
			animation["Candle Walk L1"].speed = 2;
			animation.Play("Candle Walk L1");
		}
		
		else if(Input.GetButton("Move Right") || Input.GetAxis("Horizontal") > 0.8f || Input.GetAxis("Dpad Hor") == 1)
		{

			rigidbody.velocity = new Vector2(speed, (0 * Time.deltaTime));
			animation["Candle Walk R1"].speed = 2;
			animation.Play("Candle Walk R1");
		}
		else
		{
			rigidbody.velocity = new Vector2(0, (0 * Time.deltaTime));
			animation.CrossFade("Candle Idle R", 0.2f);
		

		}
	

	}
	
}
