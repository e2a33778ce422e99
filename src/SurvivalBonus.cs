using UnityEngine;

public class SurvivalBonus : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	    UpdateSurvivalBonus();
	}

	void UpdateSurvivalBonus()
	{
		GameObject dickBoxObject = Globals.dickBox.player;
		Player playerData = dickBoxObject.GetComponent<Player>();

		gameObject.GetComponent<UILabel>().text = playerData.bonusGold.ToString();
	}
}
