/*
 * Attaches to an object but does nothing, since Update has no body.
 */
using UnityEngine;

public class overclockRingBackground : MonoBehaviour {

	void Update () {
	
	}
}
