// Stand-in for the outside "Fade" helper script that the game used as a plugin and that can't be had here.
// StartLevel calls Fade.use.Alpha to fade its title's material out.
using System.Collections;
using UnityEngine;

public class Fade : MonoBehaviour
{
	public static Fade use = new Fade();

	// Moves the material colour's alpha from start to end over the seconds given.
	public IEnumerator Alpha(Material material, float start, float end, float seconds)
	{
		for (float t = 0; t < seconds; t += Time.deltaTime)
		{
			Color c = material.color;
			c.a = Mathf.Lerp(start, end, t / seconds);
			material.color = c;
			yield return null;
		}
		Color last = material.color;
		last.a = end;
		material.color = last;
	}
}
