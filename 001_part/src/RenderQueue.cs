/*
 * Sets render queues at startup: background materials from 1100, opaque ones from 2000,
 * transparent ones from 3000 in steps of 10, with array order setting draw order.
 */
using UnityEngine;

public class RenderQueue : MonoBehaviour {
	
	
	public Material[] backgroudMaterials;
	public Material[] opaqueMaterials;
	public Material[] transparentMaterials;
	// Use this for initialization
	void Start () {
	  for (int i = 0; i < backgroudMaterials.Length; i++)
		{
			backgroudMaterials[i].renderQueue = 1100 + i;
		}
	  for (int i = 0; i < opaqueMaterials.Length; i++)
		{
			opaqueMaterials[i].renderQueue = 2000 + i;
		}
	  for (int i = 0; i < transparentMaterials.Length; i++)
		{
			transparentMaterials[i].renderQueue = 3000 + i*10;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
