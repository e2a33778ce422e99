using UnityEngine;

public class TrackHHHeadPos : MonoBehaviour {

	public Transform target;
	private Transform myTransform;
	
	public float forwardOffset = 1.0f;

	// Use this for initialization
	void Start() {		
		myTransform = transform;
	}
		
	// Update is called once per frame
	void Update() {
		myTransform.position = target.position + myTransform.forward * forwardOffset;
		myTransform.rotation = target.rotation;
		myTransform.Rotate(0, -90, 0);	
	}
}
