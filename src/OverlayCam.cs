/*
 * Makes this camera sort transparent objects orthographically rather than by perspective distance.
 */
using UnityEngine;

public class OverlayCam : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
}
