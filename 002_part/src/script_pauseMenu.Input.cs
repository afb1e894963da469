using System;
using UnityEngine;

public partial class script_pauseMenu
{
	public virtual void HandleInput()
	{
		// The pause button opens the menu and closes it again, except once the level is complete.
		if ((Input.GetButtonDown("Enter") || Input.GetKeyDown(KeyCode.Escape)) && !levelComplete)
		{
			if (!paused)
			{
				paused = true;
				Time.timeScale = 0f;
				CreateObjects();
				StopAllAudio();
			}
			else
			{
				CleanupObjects();
			}
			return;
		}
		if (!paused)
		{
			return;
		}
		// Time is stopped while paused, so the delay counts down by inputTimer each frame.
		if (inputDelay > 0f)
		{
			inputDelay -= inputTimer;
			return;
		}
		float vertical = Input.GetAxis("Vertical");
		float horizontal = Input.GetAxis("Horizontal");
		if (Input.GetKey(KeyCode.DownArrow) || vertical > 0.8f || Input.GetAxis("Dpad Vert") == -1f)
		{
			currentMenuSelection = (currentMenuSelection < numberOfOptions - 1) ? (currentMenuSelection + 1) : 0;
			inputDelay = 0.4f;
			audio.PlayOneShot(changeSelectionSFX);
		}
		else if (Input.GetKey(KeyCode.UpArrow) || vertical < -0.8f || Input.GetAxis("Dpad Vert") == 1f)
		{
			currentMenuSelection = (currentMenuSelection > 0) ? (currentMenuSelection - 1) : (numberOfOptions - 1);
			inputDelay = 0.4f;
			audio.PlayOneShot(changeSelectionSFX);
		}
		if (menuDescriptions[currentMenuSelection] == "Brightness")
		{
			if ((Input.GetButton("Move Right") || horizontal > 0.8f || Input.GetAxis("Dpad Hor") == 1f) && brightness < brightnesshighest)
			{
				inputDelay = 0.1f;
				brightness += 1f;
				PlayerPrefs.SetFloat("brightness", brightness);
			}
			else if ((Input.GetButton("Move Left") || horizontal < -0.8f || Input.GetAxis("Dpad Hor") == -1f) && brightness > 0f)
			{
				inputDelay = 0.1f;
				brightness -= 1f;
				PlayerPrefs.SetFloat("brightness", brightness);
			}
			brightDisplay.guiText.text = brightness.ToString();
		}
		if (Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Return))
		{
			audio.PlayOneShot(confirmSelectionSFX);
			inputDelay = 0.15f;
			StartCoroutine(ConfirmSelection());
			return;
		}
		// The old option goes back to gray and the selected one turns yellow, as in the main menu.
		if (previousSelection != currentMenuSelection && menuOptions[previousSelection])
		{
			menuOptions[previousSelection].guiText.color = Graycolor;
			menuOptions[previousSelection].transform.localScale = new Vector3(xScale, yScale, zScale);
			previousSelection = currentMenuSelection;
			menuOptions[currentMenuSelection].guiText.color = Yellowcolor;
			menuOptions[currentMenuSelection].transform.localScale = new Vector3(xScale * selectedScale, yScale * selectedScale, zScale);
		}
	}

	public virtual void CleanupObjects()
	{
		CleanupObjectsQuit();
		// Unlike quitting, resuming leaves the candle free and lays the next menu out from the top.
		playerScript.GameOver = false;
		playerScript.CanDamage = true;
		playerScript.CanJump = true;
		playerScript.CantMove = false;
		yPos = 0.65f;
		currentMenuSelection = 0;
		StartAllAudio();
	}
}
