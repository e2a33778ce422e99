/*
 * Handles the pause screen's restart and main-menu actions. A restart toggles pause, saves the
 * player's stats as on death, and loads the LoadingScreen scene.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    public GameObject pauseScreen;

    public void OnClick()
    {
        RestartGame();
    }

    public void RestartGame()
    {
        // DontRequireReceiver means a pause screen without TogglePause causes no error.
        pauseScreen.SendMessage("TogglePause", SendMessageOptions.DontRequireReceiver);
		Globals.dickBox.player.GetComponent<Player>().SaveStatsOnDeath(); // save stats; we're losing anyway

        Application.LoadLevel("LoadingScreen");
    }
	
    public void MainMenu()
    {
        // MainMenu skips both the pause toggle and the stat saving.
        Application.LoadLevel("MainMenuRedux02");
    }
}
