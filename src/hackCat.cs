/*
 * Plays an explosion sound when the object starts, using the second clip when cat mode is saved as
 * active.
 */
using UnityEngine;

public class hackCat : MonoBehaviour
{
	public AudioClip[] explosionSounds;

	void Start ()
	{		
		if(!SaveDataManager.saveData.hacks.Find(delegate (HackStats hackInstance) { return hackInstance.hack == Hacks.CatMode; }).active)
		{
			// Needs an AudioSource on the object and at least two clips: index 0 for normal play
			// and index 1 for cat mode.
			audio.clip = explosionSounds[0];
			audio.Play();
		}
		else
		{
			audio.clip = explosionSounds[1];
			audio.Play();
		}
	}
}
