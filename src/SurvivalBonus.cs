/*
 * Sets this label to the player's bonusGold each time the object is enabled, so the figure is
 * current whenever the screen appears.
 */
using UnityEngine;

public class SurvivalBonus : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateSurvivalBonus();
	}

	void UpdateSurvivalBonus()
	{
		GameObject playerObject = Globals.dickBox.player;
		Player playerData = playerObject.GetComponent<Player>();

		gameObject.GetComponent<UILabel>().text = playerData.bonusGold.ToString();
	}
}
