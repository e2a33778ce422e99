/*
 * Holds the audio sources for weapons, footsteps, death, area attacks and the overclock start and
 * loop sounds; it has no behaviour.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource weaponSource;
	public FootStepSound footStepSource;
	public DeathSound deathSource;
	public AudioSource AOESource;
	public OverclockStartSound ocStartSource;
	public OverclockLoopSound ocLoopSource;
}
