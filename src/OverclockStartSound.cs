/*
 * Plays the start clip for a character, picked by its enum value, replacing any clip already
 * playing.
 */
using UnityEngine;

public class OverclockStartSound : MonoBehaviour {

	public AudioClip[] overclockStartSounds ;

	public void PlayOverclockStartSound(Characters playerType){
		audio.clip = overclockStartSounds[ (int)playerType ] ;
		audio.Play() ;
	}
}
