using UnityEngine;

public class MenuSoundManager : MonoBehaviour {
	//Array of all the sounds. Will grow as we add more.
    public AudioSource[] jukebox;
	// Use this for initialization
	void Start () {
		AudioListener.volume = SaveDataManager.saveData.settings.soundEnabled ? 1.0f : 0.0f;
	}
	
	//Function to call to play a sound. Just pass the enum ("menuSound.Chains") with the desired sound you want and the audio source will play.
	public void playSound(menuSound sound) {

		switch(sound) {
		case menuSound.none:
			break;
		case menuSound.Back:

			jukebox[0].Play();
			break;
		case menuSound.Forward:

			jukebox[1].Play();
			break;
		case menuSound.Chains:

			jukebox[2].Play();
			break;
		case menuSound.Steam:

			jukebox[3].Play();
			break;
		case menuSound.Horns:

			jukebox[4].Play();
			break;
		case menuSound.Flap1:

			jukebox[5].Play();
			break;
		case menuSound.Flap2:

			jukebox[6].Play();
			break;
		case menuSound.Flap3:

			jukebox[7].Play();
			break;
		case menuSound.Flap4:

			jukebox[8].Play();
			break;
		case menuSound.Gold:

			jukebox[9].Play();
			break;
		case menuSound.PageTurn:

			jukebox[10].Play();
			break;
		default:
			break;
		}
	}
}
