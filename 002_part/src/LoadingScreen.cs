using UnityEngine;

[System.Serializable]

public class LoadingScreen : MonoBehaviour {

    public GameObject player;
    
	// Use this for initialization
    public virtual void Awake () {
        // Persists across scene loads and shows its text only while no "Player" object exists.
        DontDestroyOnLoad(this);
        player = GameObject.Find("Player");
    }
    
    // Update is called once per frame
    public virtual void Update () {
        if(player)
        	guiText.enabled = false;
        else
            guiText.enabled = true;
        
        // Searches again each frame until the player appears.
        if (!player)
            player = GameObject.Find("Player");
    }
}
