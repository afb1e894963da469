/*
 * When an object named "Platform" enters, this stops the parent's MovePlatNEW for its Pause time.
 * It then sends the platform the other way, using the Speed recorded in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlatformSwitchDirection : MonoBehaviour
{
	private GameObject balloon;
	
	private MovePlatNEW platform;
	private bool switchDirection = false;
	private Vector2 platformSpeedOriginal;
	
	public virtual void Start()
	{
		platform = (transform.parent.GetComponent(typeof(MovePlatNEW)) as MovePlatNEW);
		platformSpeedOriginal = platform.Speed;
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider hit   ){
		
		if(hit.gameObject.name == "Platform")
		{
			if( platform.Speed.x > 0 || platform.Speed.y > 0)
			{
				platform.Speed = Vector2.zero;
				
				yield return new WaitForSeconds(platform.Pause);
				platform.Speed = -platformSpeedOriginal;
				// Without this, the second block would see the now negative Speed after the wait
				// and reverse the platform again at once.
				yield break;
			
			}
		}
		
		if(hit.gameObject.name == "Platform")
		{
			if( platform.Speed.x < 0 || platform.Speed.y < 0)
			{
				platform.Speed = Vector2.zero;
				
				yield return new WaitForSeconds(platform.Pause);
				platform.Speed = platformSpeedOriginal;
			
			}
		}
	}
}
