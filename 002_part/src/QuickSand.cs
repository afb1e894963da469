/*
 * Sinks its parent toward a "Destination" child of the root while the player stands in it, and
 * lets it rise back to "Origin" otherwise. On entry the player is frozen and the particles and
 * sound start. The player escapes by pressing Jump jumpTimes times, and is killed if the parent
 * reaches Destination first.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class QuickSand : MonoBehaviour
{
	public float sinkSpeed = 0f;

	public int jumpTimes;

	private bool playerOn = false;

	private int jumpTimesOrig = 0;

	private Transform DestinationSpot;

	private Transform OriginSpot;

	private GameObject player;

	private Player playerScript;

	public QuickSand()
	{
		jumpTimes = 3;
	}

	public virtual void Start()
	{
		player = GameObject.Find("Player");
		playerScript = (Player)player.GetComponent("Player");
		DestinationSpot = transform.parent.root.FindChild("Destination");
		OriginSpot = transform.parent.root.FindChild("Origin");
		// Keeps the configured count so OnTriggerExit can restore it after escape() has counted it
		// down.
		jumpTimesOrig = jumpTimes;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.name == "Player")
		{
			playerOn = true;
			playerScript.CanJump = false;
			playerScript.CantMove = true;
			particleSystem.Play();
			audio.Play();
			playerScript.Damage(0, false);
			playerScript.candleScared = true;
		}
	}

	public virtual void OnTriggerExit(Collider hit)
	{
		if (hit.name == "Player")
		{
			playerOn = false;
			playerScript.CanJump = true;
			playerScript.CantMove = false;
			jumpTimes = jumpTimesOrig;
			particleSystem.Stop();
			audio.Stop();
			playerScript.candleScared = false;
		}
	}

	public virtual void Update()
	{
		if (playerScript.bIsDead)
		{
			playerOn = false;
		}
		if (playerOn)
		{
			// This check runs before this frame's movement, so death happens on the frame after
			// the parent arrives.
			if (transform.parent.position == DestinationSpot.position)
			{
				playerScript.healthCur = 0;
			}
			escape();
			// Movement is sinkSpeed units per second; for example, 0.5 covers a 1-unit drop in 2
			// seconds.
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, DestinationSpot.position, sinkSpeed * Time.deltaTime);
		}
		else
		{
			transform.parent.position = Vector3.MoveTowards(transform.parent.position, OriginSpot.position, sinkSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Counts Jump presses while trapped; with the default of 3, the third press gives back jumping
	/// and movement.
	/// </summary>
	public virtual void escape()
	{
		if (Input.GetButtonDown("Jump"))
		{
			jumpTimes--;
			transform.parent.audio.Play();
		}
		if (jumpTimes == 0)
		{
			playerScript.CanJump = true;
			playerScript.CantMove = false;
		}
	}

	public virtual void Main()
	{
	}
}
