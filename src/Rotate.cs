/*
 * Spins the object about world axes at rotateSpeed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
    public Vector3 rotateSpeed;
    Transform myTransform;

	void Start () {
        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        myTransform.Rotate(rotateSpeed * Time.deltaTime, Space.World);
	}
}
