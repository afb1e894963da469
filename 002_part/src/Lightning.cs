/*
 * Draws a jittery line from this object to targetObject every frame. The two ends sit exactly on
 * the objects, and three points between them are shifted by a random amount in x and y.
 */
using UnityEngine;

[System.Serializable]

public class Lightning : MonoBehaviour {

    public GameObject targetObject;
    public float intensity = .4f;
    private LineRenderer lineRenderer;

    // Use this for initialization
	public virtual void Start () {
        this.lineRenderer = (LineRenderer) this.GetComponent(typeof(LineRenderer));
	}
	
	// Update is called once per frame
	public virtual void Update () {
        if(targetObject != null)
        {
            lineRenderer.SetPosition(0, transform.position);
            var i = 1;
            
            // i runs 1 to 3, giving points at 0.25, 0.5 and 0.75 of the way. The loop leaves i at
            // 4 for the end point, so the LineRenderer needs five positions.
            for(; i < 4; i++)
            {
                Vector3 vector = Vector3.Lerp(this.transform.position, targetObject.transform.position, i/4.0f);
                vector.x += Random.Range(-intensity, intensity);
                vector.y += Random.Range(-intensity, intensity);
                lineRenderer.SetPosition(i, vector);
            }
            
            lineRenderer.SetPosition(i, targetObject.transform.position);
        }
	}
}
