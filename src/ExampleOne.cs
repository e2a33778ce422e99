/*
 * On each of its first two Update frames, sends "Die" to every script on its own GameObject;
 * myTest only logs a line.
 */
using UnityEngine;

public class ExampleOne : MonoBehaviour {
    private int count;

	// Use this for initialization
	void Start () {
        count = 0;
    }
	
	// Update is called once per frame
	void Update () {
        if (count < 2)
        {
            gameObject.SendMessage("Die");
            count++;
        }
	}

    private void myTest()
    {
        Debug.Log("clearing stuff!");
    }
}
