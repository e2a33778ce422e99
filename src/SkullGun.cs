/*
 * Grows the object to a scale of 3.5 at 4 units per second and then by 0.001 per frame, while
 * spinning the skull about its local x axis.
 */
using UnityEngine;

public class SkullGun : MonoBehaviour {

	public GameObject skullObject;

	float scaleTimer = 1f;

	void Update () {

		if (transform.localScale.x < 3.5)
			scaleTimer += Time.deltaTime * 4f;
		else
			scaleTimer += 0.001f;

		transform.localScale = new Vector3(scaleTimer, scaleTimer, scaleTimer);
		skullObject.transform.Rotate(-Time.deltaTime * 200f, 0f, 0f, Space.Self);
	}
}
