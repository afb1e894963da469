/*
 * Destroys up to four assigned objects when the player enters once wait is used up, and plays the
 * sound on the first firing only.
 */
using UnityEngine;

public class TriggerDisappear : MonoBehaviour {
	
	public AudioSource activateSound;

	public GameObject cube1;
	public GameObject cube2;
	public GameObject cube3;
	public GameObject cube4;

    public float wait = 0.0f;
    private bool audioPlayed = false;

	void OnTriggerEnter(Collider hit) {
	    if (hit.gameObject.name == "Player")
        {
            // wait shrinks by the game time at each entry. With wait 5, entering at 3 s leaves 2
            // and nothing fires; entering again at 4 s leaves -2 and fires.
            wait -= Time.time;
            if (wait <= 0)
            {
                if (cube1 != null)
                    Destroy(cube1);
                if (cube2 != null)
                    Destroy(cube2);
                if (cube3 != null)
                    Destroy(cube3);
                if (cube4 != null)
                    Destroy(cube4);

                if (audioPlayed == false)
                    activateSound.Play();
                audioPlayed = true;
            }
        }
	}
}
