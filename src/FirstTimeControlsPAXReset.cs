/*
 * At start, writes dontShowControls as 0 and currentWaveSet as 10 into PlayerPrefs.
 */
using UnityEngine;

public class FirstTimeControlsPAXReset : MonoBehaviour
{
    private void Start()
    {
    	PlayerPrefs.SetInt("dontShowControls", 0);
		PlayerPrefs.SetInt("currentWaveSet", 10);
    }
}
