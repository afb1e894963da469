using UnityEngine;

public class BackgroundSkybox : MonoBehaviour {
	
	private GUITexture myGUITexture; 
    
	void Awake()
	{
		myGUITexture = this.gameObject.GetComponent("GUITexture") as GUITexture; 
	}	
	
	void Start () {
        //height of the texture
		int height = guiTexture.texture.height;
		//width of the texture
		int width = guiTexture.texture.width;
		float screenHeight = Screen.height;
		float screenWidth = Screen.width;
		float screenRatio = screenWidth/screenHeight;
		float thisRatio = (float)width/height;
		float finalHeight = screenHeight;
		// Height fills the screen and width keeps the texture's aspect, centred; a 1024x512 image
		// on 1920x1080 becomes 2160 wide at XPos -120.
		float finalWidth = screenHeight*thisRatio;
		float XPos = screenWidth/2 - finalWidth/2;	
		//we set the position for where to keep the texture and the size at which it is to be kept using "pixelInset"
		myGUITexture.pixelInset = new Rect(XPos,((screenHeight-finalHeight)/2),finalWidth,finalHeight);
	}
}
