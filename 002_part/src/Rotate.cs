/*
 * Spins the object by 10, 20 and 30 degrees per second about x, y and z.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {
    public virtual void Start () {
    }

    public virtual void Update () {
        Vector3 rotation = new Vector3(10,20,30) * Time.deltaTime;
        transform.Rotate(rotation);
    }
}
