/*
 * On collision, unless its audio is already playing, logs a line and plays the audio at pitch 0.7
 * to 1.1.
 */
using UnityEngine;

public class CollisionSoundPlayer : MonoBehaviour
{

public virtual void OnCollisionEnter ( Collision   collision   ){
if(collision!=null)
{
	if(!audio.isPlaying){
	Debug.Log("hit!");
	audio.pitch = Random.Range(0.7f,1.1f);
	audio.Play();
	}
}
}
}
