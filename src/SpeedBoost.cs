/*
 * Each frame, aims the particles' start rotation along the player's movement direction plus a
 * fixed offset.
 */
using UnityEngine;

public class SpeedBoost : MonoBehaviour
{
	
	void Update ()
	{
		GetComponent<ParticleSystem>().startRotation = Mathf.Atan2(Globals.dickBox.player.GetComponent<Player>().movementVector.x, Globals.dickBox.player.GetComponent<Player>().movementVector.z) + 1.6580628f;
	}
}
