/*
 * Empty Start and Update; myTest only writes a success line to the log.
 */
using UnityEngine;

public class ExampleTwo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void myTest()
    {
        Debug.Log("test is successful.yaay!");
    }
}
