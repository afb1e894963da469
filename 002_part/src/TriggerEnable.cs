/*
 * Hides up to twelve assigned objects at start and shows them again when the player enters, once
 * wait is used up. Unassigned slots are skipped everywhere. The sound plays on the first
 * successful entry only, while the objects are re-enabled on every qualifying entry.
 */
using UnityEngine;

public class TriggerEnable : MonoBehaviour {
	
	public AudioSource activateSound;

	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;
    public GameObject object5;
    public GameObject object6;
    public GameObject object7;
    public GameObject object8;
    public GameObject object9;
    public GameObject object10;
    public GameObject object11;
    public GameObject object12;

    public float wait = 0.0f;
    private bool audioPlayed = false;

    void Start()
    {
        // Objects are hidden in Start, so they begin the level inactive until the trigger fires.
        if (object1 != null)
            object1.SetActive(false);
        if (object2 != null)
            object2.SetActive(false);
        if (object3 != null)
            object3.SetActive(false);
        if (object4 != null)
            object4.SetActive(false);
        if (object5 != null)
            object5.SetActive(false);
        if (object6 != null)
            object6.SetActive(false);
        if (object7 != null)
            object7.SetActive(false);
        if (object8 != null)
            object8.SetActive(false);
        if (object9 != null)
            object9.SetActive(false);
        if (object10 != null)
            object10.SetActive(false);
        if (object11 != null)
            object11.SetActive(false);
        if (object12 != null)
            object12.SetActive(false);
    }
	
	void OnTriggerEnter(Collider hit) {
		if (hit.gameObject.name == "Player")
        {
            // wait is cumulative because each entry subtracts the current game time. Once it is
            // zero or below it stays there, so every later entry passes. With the default of 0 the
            // first entry fires.
            wait -= Time.time;
            if (wait <= 0)
            {
                if (object1 != null)
                    object1.SetActive(true);
                if (object2 != null)
                    object2.SetActive(true);
                if (object3 != null)
                    object3.SetActive(true);
                if (object4 != null)
                    object4.SetActive(true);
                if (object5 != null)
                    object5.SetActive(true);
                if (object6 != null)
                    object6.SetActive(true);
                if (object7 != null)
                    object7.SetActive(true);
                if (object8 != null)
                    object8.SetActive(true);
                if (object9 != null)
                    object9.SetActive(true);
                if (object10 != null)
                    object10.SetActive(true);
                if (object11 != null)
                    object11.SetActive(true);
                if (object12 != null)
                    object12.SetActive(true);

                // audioPlayed latches after the first successful entry, so later entries
                // reactivate the objects silently.
                if (audioPlayed == false)
                    activateSound.Play();
                audioPlayed = true;
            }
        }
	}
}
