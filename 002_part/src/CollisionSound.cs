/*
 * On collision, plays its audio at pitch 0.9 to 1.1 unless it is already playing.
 */
using UnityEngine;

public class CollisionSound : MonoBehaviour
{

public virtual void OnCollisionEnter ( Collision   collision   ){
if(collision!=null)
{
	if(!audio.isPlaying){
	audio.pitch = Random.Range(0.9f,1.1f);
	audio.Play();
	}
}
}
}
