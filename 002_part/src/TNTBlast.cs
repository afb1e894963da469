using UnityEngine;

[System.Serializable]
public class TNTBlast : MonoBehaviour {
	public Transform BlastDestinationL;
	public Transform BlastDestinationR;
	public Transform BlastOrigin;
	public Transform BlastLeft;
	public Transform BlastRight;
	public float Speed;
	
	public virtual void Update()
	{
		//Unparent the Blast Orgin and Destination
		BlastOrigin.parent = null;
		BlastDestinationL.parent = null;
		BlastDestinationR.parent = null;
		
		//Move the Left and Right Blasts to their proper destinations
		BlastLeft.position = Vector3.MoveTowards(BlastLeft.position, BlastDestinationL.position, Speed/100);
		BlastRight.position = Vector3.MoveTowards(BlastRight.position, BlastDestinationR.position, Speed/100);
		
		//Reset the blasts if they hit their destination
		if ((BlastLeft.position == BlastDestinationL.position) || (BlastRight.position == BlastDestinationR.position) || (BlastLeft.position == BlastDestinationR.position) || (BlastRight.position == BlastDestinationL.position))
		{
			BlastLeft.DetachChildren();
			BlastRight.DetachChildren();
			BlastLeft.position = BlastOrigin.position;
			BlastRight.position = BlastOrigin.position;
		}
	}
}
