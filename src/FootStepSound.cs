/*
 * Plays footstep clips alternately, switching between slots 0 and 1 on each call.
 */
using UnityEngine;

public class FootStepSound : MonoBehaviour {
	
	public AudioClip[] footStepSounds;
	
	public int stepSound = 0;
	
	public void PlayFootStepSound(Characters playerType)
	{
		this.audio.clip = footStepSounds[stepSound];
		this.audio.Play();
		if(stepSound == 0) stepSound = 1;
			else stepSound = 0;
	}
	
}
