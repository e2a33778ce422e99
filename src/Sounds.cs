/*
 * Empty Start and Update; attaching this component adds no behaviour.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
