/*
 * Each time this object is enabled, its label shows the wave controller's totalKills; it does not
 * refresh while it stays active.
 */
using UnityEngine;

public class EnemiesVanquished : MonoBehaviour {
	void OnEnable() 
	{
		UpdateEnemiesVanquished();
	}
	
	void UpdateEnemiesVanquished()
	{
	   WaveController WC;
       WC = Globals.dickBox.waveController.GetComponent<WaveController>();
	   gameObject.GetComponent<UILabel>().text = WC.totalKills.ToString(); 	
	}
	
}
