/*
 * Loops a cycle: particles start, one second later the Coils child shows with sound for onTime
 * seconds, then both stop for offTime seconds before repeating.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Used to dispaly a Tesla coil object with thunder and lightning
/// </summary>
[System.Serializable]
public class TeslaCoil : MonoBehaviour {

	public float onTime = 1;
	
	public float offTime = 1;
	
	private Transform coils;
	private bool turnOn = true;
	
	public void Start () 
	{
		coils = transform.FindChild("Coils");	
	}
	
	public void Update()
	{
		if(turnOn == true)
			StartCoroutine(turnItOn());
	}
	
	public IEnumerator turnItOn()
	{
	    // Cleared first so Update starts no second cycle until offTime ends.
	    turnOn = false;
		particleSystem.Play();
		yield return new WaitForSeconds(1);
		coils.active = true;
		audio.Play();
		yield return new WaitForSeconds(onTime);
		coils.active = false;
		audio.Stop();
		yield return new WaitForSeconds(offTime);
		turnOn = true;
	}
}
