/*
 * Shows a splash screen that fades in, hides the cursor, and after three seconds fades out and
 * loads the next scene by build index. Jump or Escape fades out to the main menu instead, and each
 * load follows a two-second fade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UnityLogoScreen : MonoBehaviour
{
	private Camera MainCamera;

	public virtual IEnumerator Start()
	{
		MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		MainCamera.SendMessage("fadeIn");
		Screen.showCursor = false;
		yield return new WaitForSeconds(3);
		StartCoroutine(loadNextLevel());
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Escape)) StartCoroutine(loadMainMenu());
	}

	public virtual IEnumerator loadNextLevel()
	{
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual IEnumerator loadMainMenu()
	{
		MainCamera.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel("MainMenu");
	}
}
