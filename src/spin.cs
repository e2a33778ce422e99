/*
 * Each frame, rotates by globalSpeed about world axes, then by localSpeed about the object's own
 * axes.
 */
using UnityEngine;

public class spin : MonoBehaviour {
    public Vector3 globalSpeed;
    public Vector3 localSpeed;

	void Update () {
        transform.Rotate(globalSpeed * Time.deltaTime, Space.World);
        transform.Rotate(localSpeed * Time.deltaTime, Space.Self);
    }
}
