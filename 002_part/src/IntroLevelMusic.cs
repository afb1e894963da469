/*
 * Starts this object's AudioSource each time playAudio is called.
 */
using UnityEngine;

public class IntroLevelMusic : MonoBehaviour {

	public virtual void playAudio (	) {
		audio.Play ();
	}

}
