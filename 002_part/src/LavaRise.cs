/*
 * Plays the default animation and sets the Lava Rise clip's speed to Speed.
 */
using UnityEngine;

[System.Serializable]

public class LavaRise : MonoBehaviour {
	
	public float Speed;
	
    // Use this for initialization
    public virtual void Start () {
        animation.Play();
        animation["Lava Rise"].speed = Speed;
    }
}
