/*
 * Plays a looping overclock clip chosen per character and fades it out over three seconds when
 * stopped; fadingOut keeps a second stop from starting another fade.
 */
using UnityEngine;
using System.Collections;

public class OverclockLoopSound : MonoBehaviour {

	public AudioClip[] overclockLoopSounds ;
	AudioSource audioSrc ;
	bool fadingOut ;

	// Use this for initialization
	void Start () {
		audioSrc = audio ;
	}
	
	public void PlayOverclockLoopSound(Characters playerType){
		// While any clip still plays, including one that is fading, a new play request is ignored.
		if(audioSrc.isPlaying){return;}
		audioSrc.clip = overclockLoopSounds [(int)playerType] ;
		audioSrc.Play() ;
	}

	public void StopOverclockLoopSound(){
		if(audioSrc.isPlaying && !fadingOut){
			StartCoroutine(FadeOut(3f)) ;
		}
	}

	IEnumerator FadeOut(float duration){
		fadingOut = true ;
		float startingVolume = audioSrc.volume ;
		float startTime = Time.time ;
		float endTime = startTime + duration ;
		while(Time.time < endTime){
			float i = (Time.time - startTime ) / duration ;
			// The elapsed fraction is subtracted directly, so from a start volume of 0.5 silence
			// comes halfway through.
			audioSrc.volume = startingVolume - i ;
			yield return null ;
		}
		audioSrc.Stop() ;
		audioSrc.volume = startingVolume ; // resetting initial state volume
		fadingOut = false ;
	}
	

}
