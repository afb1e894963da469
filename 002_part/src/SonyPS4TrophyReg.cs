/*
 * Empty component whose Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class SonyPS4TrophyReg : MonoBehaviour
{	
	public void Start()
	{
	}
}
