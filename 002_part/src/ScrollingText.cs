/*
 * Runs once as a start coroutine: it keeps the candle light and flame off for two seconds, then
 * turns them on with a light range of 16. It also builds a text string in a local variable.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ScrollingText : MonoBehaviour
{
	public float speed;

	public bool crawling;

	public Light candleLight;

	public ParticleSystem candleFlame;

	public ScrollingText()
	{
		speed = 0.2f;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		GUIText tc = (GUIText)GetComponent(typeof(GUIText));
		string creds = "Remember...Light is life";
		// A range of zero with emission off makes the candle fully dark until the wait ends.
		candleLight.range = 0;
		candleFlame.enableEmission = false;
		yield return new WaitForSeconds(2);
		candleLight.range = 16;
		candleFlame.enableEmission = true;
		creds = Boo.Lang.Runtime.RuntimeServices.op_Addition(creds, "In a time not so long ago\n");
		creds = Boo.Lang.Runtime.RuntimeServices.op_Addition(creds, "agaga");
	}

	public virtual void Main()
	{
	}
}
