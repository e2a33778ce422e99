/*
 * On enable, shows the player's gold in this object's label, padded to seven digits, so 42 shows
 * as 0000042.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	
		// Display total gold
		gameObject.GetComponent<UILabel>().text = Singleton<Toolbox>.Instance.player.GetComponent<Player>().gold.ToString("D7");
	}
	
	
}
