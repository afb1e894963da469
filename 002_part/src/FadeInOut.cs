using UnityEngine;

/// <summary>
/// The main camera's fade: a black layer over the whole screen. Its alpha moves by fadeSpeed each
/// second toward hidden after fadeIn and toward shown after fadeOut. A scene opens in black and
/// fades in.
/// </summary>
[System.Serializable]
public class FadeInOut : MonoBehaviour {

	public float fadeSpeed = 1f;
	public Texture fadeTexture;
	public float alpha = 1f;
	private int fadeDirection = -1;

	public virtual void fadeIn (){
		fadeDirection = -1;
	}

	public virtual void fadeOut (){
		fadeDirection = 1;
	}

	public virtual void Update (){
		alpha = Mathf.Clamp(alpha + fadeDirection * fadeSpeed * Time.deltaTime, 0, 1);
	}

	public virtual void OnGUI (){
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.depth = -1000;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
