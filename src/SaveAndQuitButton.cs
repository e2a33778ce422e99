/*
 * On click, saves the player's stats with SaveStats and loads the SimpleMainMenu scene.
 */
using UnityEngine;

public class SaveAndQuitButton : MonoBehaviour {
	
	void OnClick() {
		SaveAndQuit();
	}

	void SaveAndQuit() {
		Globals.dickBox.player.GetComponent<Player>().SaveStats();
		Application.LoadLevel("SimpleMainMenu");
	}
}
