/*
 * Coolant pickup: on spawn it counts itself once and then arcs toward the player for one second
 * before destroying itself.
 */
using UnityEngine;

public class CoolantDrop : MonoBehaviour
{
	float timer;
	Vector3 startingPosition;
	
	float timeLength = 1f;

	// Use this for initialization
	void Start ()
	{
		startingPosition = transform.position;
		
		Destroy( gameObject, timeLength );

		// The counters go up as soon as the drop spawns, before the flight.
		Globals.dickBox.waveController.GetComponent<WaveController>().coolantPickedUp = true;
		
		SaveDataManager.saveData.session.coolant++;
		Globals.dickBox.player.GetComponent<Player>().coolant++;
	}
	
	void Update ()
	{
		// The timer is clamped so the drop stays at the player if frames run past the one-second
		// lifetime.
		timer = Mathf.Clamp(timer + Time.deltaTime, 0, timeLength);
		// Aims at the player's current position each frame, so it follows a moving player.
		Vector3 pos = Vector3.Lerp(startingPosition, Globals.dickBox.player.transform.position, Map.map(timer, 0, timeLength, 0, 1));
		// Height follows the sine of the timer mapped onto 0..PI: the drop starts and ends at
		// player height and peaks 6 units above it at half a second.
		pos.y = Globals.dickBox.player.transform.position.y + Mathf.Sin(Map.map(timer, 0, timeLength, 0, Mathf.PI)) * 6;
		
		transform.position = pos;
	}
}
