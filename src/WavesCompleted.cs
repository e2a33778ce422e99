using UnityEngine;

public class WavesCompleted : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateWavesCompleted();
	}
	
	void UpdateWavesCompleted()
	{
		GameObject waveControllerObject = Globals.dickBox.waveController;
		WaveController playerData = waveControllerObject.GetComponent<WaveController>();
		
		gameObject.GetComponent<UILabel>().text = (playerData.currentWave + ((playerData.currentWaveSet-1)*10)).ToString();
	}
}
