/*
 * Plays the death clip for a character, using the cat-mode variant four slots later whenever the
 * CatMode hack is active.
 */
using UnityEngine;

public class DeathSound : MonoBehaviour {
	
	public AudioClip[] deathSounds;
	
	public void PlayDeathSound(Characters playerType){
		
		if(SaveDataManager.saveData.hacks.Find(
			delegate(HackStats hackInstance){
				return hackInstance.hack == Hacks.CatMode;
		}).active){
			// For example, character value 1 plays clip 5 here.
			this.audio.clip = deathSounds[(int)playerType + 4];
			this.audio.Play();
			Debug.Log("catmode is on");
		}
		else{
			this.audio.clip = deathSounds[(int)playerType];
			this.audio.Play();	
			Debug.Log("catmode is off");
		}
	}
	
}
