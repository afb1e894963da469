/*
 * Loops a statue between its start and a detached Destination point. Each trip slides there over
 * `speed` seconds, bursts debris, plays the sound at a random pitch, and puts out the eye
 * particles and light. It then waits `waitTop`, slides back, waits `waitBottom`, relights, and
 * pauses a quarter second before repeating.
 */
using UnityEngine;
using System.Collections;

public class CrushingStatue : MonoBehaviour {
	public float speed;
	public float waitTop;
	public float waitBottom;
	
	private Transform dest;
	/// <summary>
	/// Stored as Vector2, so every move writes z = 0 into the statue's position.
	/// </summary>
	private Vector2 origin;
	private Vector2 destination;
	private Transform crumbleDebris;
	private Transform eyeL;
	private Transform eyeR;
	private Transform flameLight;
	

	// Use this for initialization
	IEnumerator Start () {
		dest = transform.FindChild("Destination");
		// Detached so the target stays put while the statue, its former parent, moves.
		dest.parent = null;
		destination = dest.transform.position;
		origin = transform.position;
		crumbleDebris = transform.FindChild("Crumble Particle");
		eyeL = transform.FindChild("Eye L");
		eyeR = transform.FindChild("Eye R");
		flameLight = transform.FindChild("Light");
		while (true){
			yield return StartCoroutine(MoveObject(transform, origin, destination, speed));
			crumbleDebris.particleSystem.Play();
			audio.pitch = Random.Range(.8f,1f);
			audio.Play();
			eyeL.particleSystem.Stop();
			eyeR.particleSystem.Stop();
			flameLight.light.enabled = false;
			yield return new WaitForSeconds(waitTop);
			yield return StartCoroutine(MoveObject(transform, destination, origin, speed));
			yield return new WaitForSeconds(waitBottom);
			eyeL.particleSystem.Play();
			eyeR.particleSystem.Play();
			flameLight.light.enabled = true;

			yield return new WaitForSeconds(.25f);
		}
	}
	
	/// <summary>
	/// i rises by deltaTime/time each frame, so the move lasts about `time` seconds; with time 2,
	/// rate is 0.5. Vector3.Lerp clamps i past 1, so the last frame lands on endPos.
	/// </summary>
	IEnumerator MoveObject(Transform thisTransform, Vector2 startPos, Vector2 endPos, float time) {
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
