/*
 * Quits to the MainMenuRedux02 scene on a mouse click, a UI click, the X controller button or
 * Escape. Each path toggles pause, saves the player's stats as on death, and then loads the scene.
 */
using UnityEngine;

public class ReturnToMainMenu : MonoBehaviour
{
    private void OnMouseUpAsButton()
    {
        QuitToMenu();
    }

    private void OnClick()
    {
        QuitToMenu();
    }

    private void Update()
    {
        if (Input.GetButtonDown("X"))
        {
            QuitToMenu();
        }
		
        if (Input.GetKeyDown(KeyCode.Escape)) // can quit when paused
        {
            QuitToMenu();
        }
    }

    private void QuitToMenu()
    {
		// Pause is toggled and the stats are saved before the scene load, because the player
		// object is lost once the load begins.
		pauseScreen.TogglePause();
		Globals.dickBox.player.GetComponent<Player>().SaveStatsOnDeath();
        Application.LoadLevel("MainMenuRedux02");
    }
    
    public PauseMenu pauseScreen;
}
