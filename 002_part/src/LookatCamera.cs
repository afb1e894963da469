using UnityEngine;

[System.Serializable]

public class LookatCamera : MonoBehaviour {

    private GameObject MainCamera;
    
    // Use this for initialization
    public virtual void Start () {
        MainCamera = GameObject.FindWithTag("MainCamera");
    }
    
    // Update is called once per frame
	public virtual void Update () {
        transform.LookAt(MainCamera.transform.position);
	}
}
