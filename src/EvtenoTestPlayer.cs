/*
 * Moves the object across the X-Z plane with the arrow keys at 10 units per second. When both keys
 * of a pair are held, left beats right and down beats up. Keys from the two pairs combine into
 * diagonal movement.
 */
using UnityEngine;

public class EvtenoTestPlayer : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position -= new Vector3(Time.deltaTime * 10, 0, 0);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position += new Vector3(Time.deltaTime * 10, 0, 0);
        }


		if(Input.GetKey(KeyCode.DownArrow))
        {
            transform.position -= new Vector3(0, 0, Time.deltaTime * 10);
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.position += new Vector3(0, 0, Time.deltaTime * 10);
        }
	}
}
