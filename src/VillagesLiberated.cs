using UnityEngine;

public class VillagesLiberated : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateVillagesLiberated();
	}

	void UpdateVillagesLiberated()
	{
		GameObject waveControllerObject = Globals.dickBox.waveController;
		WaveController playerData = waveControllerObject.GetComponent<WaveController>();
		int value = playerData.currentWaveSet - 1;
		gameObject.GetComponent<UILabel>().text = value.ToString();
	}
}
