using UnityEngine;

/// <summary>
/// The on/off flag of a switched contraption. Switches read it on their object1, and the
/// contraptions set it themselves when they get activateYes or activateNo.
/// </summary>
[System.Serializable]
public class activateObject : MonoBehaviour {

	public bool activate;
}
