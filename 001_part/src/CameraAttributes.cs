/*
 * Keeps the camera at a fixed rotation and eases it toward the tagged Player's position plus
 * offset, damping each axis on its own with its own velocity component. With the default offset it
 * settles 2 units above the player and 51 units behind along z.
 */
using UnityEngine;

public class CameraAttributes : MonoBehaviour {
	public Transform target;
	public float smoothTime = .2f;
	public Vector3 offset = new Vector3(0f, 2f, -51f);
	public Vector3 camRotation = new Vector3(10f, 0f, 0f);
	private Vector3 velocity;
	private Vector3 temp;
	private Player playerScript;
	
	void Start () 
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
		playerScript = target.GetComponent<Player>();
		transform.eulerAngles = camRotation;
	}

	void Update ()
	{
		transform.eulerAngles = camRotation;
		if (target != null)
		{
			//Follows player with camera
			temp = transform.position;
			temp.x = Mathf.SmoothDamp(transform.position.x, target.position.x + offset.x  , ref velocity.x, smoothTime); 
			temp.y = Mathf.SmoothDamp(transform.position.y, target.position.y + offset.y, ref velocity.y , smoothTime);
			temp.z = Mathf.SmoothDamp(transform.position.z, target.position.z + offset.z, ref velocity.z, smoothTime);
			transform.position = temp;
		}
	}
}
