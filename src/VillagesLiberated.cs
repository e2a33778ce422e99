/*
 * Each time the label is enabled, shows one less than the wave controller's currentWaveSet, e.g.
 * set 3 shows "2".
 */
using UnityEngine;

public class VillagesLiberated : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateVillagesLiberated();
	}

	void UpdateVillagesLiberated()
	{
		GameObject waveControllerObject = Globals.dickBox.waveController;
		WaveController waveController = waveControllerObject.GetComponent<WaveController>();
		int value = waveController.currentWaveSet - 1;
		gameObject.GetComponent<UILabel>().text = value.ToString();
	}
}
