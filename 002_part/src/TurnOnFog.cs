using UnityEngine;

public class TurnOnFog : MonoBehaviour {
	          
	public int setting;
	
	// Use this for initialization
	void Start () 
	{
		setting = QualitySettings.GetQualityLevel();
		// Quality level 0 hides this fog renderer. Other levels keep the scene setting.
		if(setting == 0)// disable fog
			transform.renderer.enabled = false;
	}
}
