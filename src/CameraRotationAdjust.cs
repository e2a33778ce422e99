/*
 * Each frame, copies only the game camera's yaw onto this object, keeping its pitch and roll at
 * zero.
 */
using UnityEngine;

public class CameraRotationAdjust : MonoBehaviour
{
	void Update ()
	{
		transform.rotation = Quaternion.Euler(0, Globals.dickBox.gameCam.transform.eulerAngles.y, 0);
	}
}
