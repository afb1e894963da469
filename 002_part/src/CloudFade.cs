using UnityEngine;
using System.Collections;

/* Script: CloudFade
 * 
 * Purpose: Have objects fade away and appear back again. Split into two coroutines,
 * FadeIn and FadeOut. The color attributes are set in Start, not in the coroutines.
 */

public class CloudFade : MonoBehaviour{
	
	//color variables
	private Color32 colorStart;
	private Color32 colorEnd;
	
	//duration of effect
	public float duration = 3.0f; 
	
	//----------------------------------------------------------
	void Start(){
        // Color converts to Color32, so channels become bytes from 0 to 255.
        colorStart = renderer.material.color;
        // Other channels keep their default 0, so the fade also darkens toward black.
        colorEnd.a = 0;
	}
	
	//----------------------------------------------------------
	//first coroutine
    IEnumerator FadeOut(){
        float t = 0;
        // t / duration stays below 1, so the end colour is never set exactly. A duration of 0
        // skips the loop.
        while (t < duration){
			//uses linear interpolation to blend the two colors
            renderer.material.color = Color32.Lerp(colorStart, colorEnd, t / duration);
            yield return null;
            t += Time.deltaTime;
        }
	}
	
	//----------------------------------------------------------
	//second coroutine
    IEnumerator FadeIn(){
        float t = 0;
        while (t < duration){
			//uses linear interpolation to blend the two colors
            renderer.material.color = Color32.Lerp(colorEnd, colorStart, t / duration);
            yield return null;
            t += Time.deltaTime;
        }
	}
}
