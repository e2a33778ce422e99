/*
 * Each time the label is enabled, shows currentWave plus ten for each finished wave set, e.g. set
 * 2 and wave 3 show "13".
 */
using UnityEngine;

public class WavesCompleted : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateWavesCompleted();
	}
	
	void UpdateWavesCompleted()
	{
		GameObject waveControllerObject = Globals.dickBox.waveController;
		WaveController waveController = waveControllerObject.GetComponent<WaveController>();
		
		gameObject.GetComponent<UILabel>().text = (waveController.currentWave + ((waveController.currentWaveSet-1)*10)).ToString();
	}
}
