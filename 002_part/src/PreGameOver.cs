/*
 * Shows end-of-level prompts while the player stands in this trigger, and runs the ending sequence
 * once when the player presses Burn there. The prompt clones are created on entry and destroyed on
 * exit or when the ending starts. Setting gameOver at the start of the ending keeps later trigger
 * callbacks from starting it again.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PreGameOver : MonoBehaviour
{
	public ParticleSystem MarkerParticle;

	public ParticleSystem CandleParticle;

	public AudioClip LevelCompleteAudio;

	public bool gameOver;

	public GUIText PressKeyToEnd1;

	public GUIText PressKeyToEnd2;

	public GUITexture Controls1;

	public GUITexture Controls2;

	private GUIText Clone1;

	private GUIText Clone2;

	private GUITexture Clone3;

	private GUITexture Clone4;

	public GUITexture hintBackground;

	private GUITexture hintClone;

	public GameObject EndGame;

	/// <summary>
	/// Runs as a coroutine on every physics step the player stays inside. Destroyed Unity objects
	/// compare equal to null, so after an exit the prompts are created again on the next stay.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerStay(Collider hit)
	{
		if (((hit.gameObject.name == "Player") && (Clone1 == null)) && !gameOver)
		{
			if (PressKeyToEnd1 != null)
			{
				Clone1 = (GUIText)UnityEngine.Object.Instantiate(PressKeyToEnd1);
			}
			if (PressKeyToEnd2 != null)
			{
				Clone2 = (GUIText)UnityEngine.Object.Instantiate(PressKeyToEnd2);
			}
			if (Controls1 != null)
			{
				// The two control icons are placed at fixed viewport-style positions, side by side
				// at x 0.44 and 0.5255.
				Clone3 = (GUITexture)UnityEngine.Object.Instantiate(Controls1, new Vector3(0.44f, 0.155f, 1.75f), Quaternion.identity);
			}
			if (Controls2 != null)
			{
				Clone4 = (GUITexture)UnityEngine.Object.Instantiate(Controls2, new Vector3(0.5255f, 0.155f, 1.75f), Quaternion.identity);
			}
			if (hintBackground != null)
			{
				hintClone = (GUITexture)UnityEngine.Object.Instantiate(hintBackground);
			}
		}
		if ((hit.gameObject.name == "Player") && Input.GetButton("Burn") && !gameOver)
		{
			UnityEngine.Object.Destroy(Clone1);
			UnityEngine.Object.Destroy(Clone2);
			UnityEngine.Object.Destroy(Clone3);
			UnityEngine.Object.Destroy(Clone4);
			UnityEngine.Object.Destroy(hintClone);
			// This is set before the first yield, so the branch cannot start twice while the timed
			// sequence below is still running.
			gameOver = true;
			AudioSource.PlayClipAtPoint(LevelCompleteAudio, new Vector3(0, 0, 0), 0.5f);
			MarkerParticle.Stop();
			CandleParticle.Play();
			animation.Play("Idle");
			// The animation runs Idle for 0.5 s, then Move for 2 s, then Idle for 1 s, after which
			// EndGame is activated.
			yield return new WaitForSeconds(0.5f);
			animation.Play("Move");
			yield return new WaitForSeconds(2f);
			animation.Play("Idle");
			yield return new WaitForSeconds(1f);
			EndGame.transform.active = true;
		}
		yield break;
	}

	public virtual void OnTriggerExit()
	{
		UnityEngine.Object.Destroy(Clone1);
		UnityEngine.Object.Destroy(Clone2);
		UnityEngine.Object.Destroy(Clone3);
		UnityEngine.Object.Destroy(Clone4);
		UnityEngine.Object.Destroy(hintClone);
	}

	public virtual void Main()
	{
	}
}
