using UnityEngine;

public class MusicFrontEnd : MonoBehaviour {
	public float musicVol;
	
		// Update is called once per frame
		public void Update () {
		
		// Read every frame so a volume saved elsewhere applies at once. Without the key, the
		// inspector value is kept.
		if(PlayerPrefs.HasKey("musicVol")){
			musicVol = PlayerPrefs.GetFloat("musicVol", musicVol);
		}
		
		audio.volume = musicVol;
	}
}
