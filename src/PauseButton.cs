/*
 * Opens the pause screen and calls its TogglePause, on a click or when "Start" is pressed. The key
 * press is ignored while the player is quitting or the screen is already open.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

    public GameObject pauseScreen;
    public GameObject quitConfirm;

	void OnClick(){
        pauseScreen.SetActive(true);
        pauseScreen.GetComponent<PauseMenu>().TogglePause();
	}

    void Update()
    {
    
        if (Input.GetButtonDown("Start") && !Globals.dickBox.playerIsQuitting && !pauseScreen.activeSelf){
            pauseScreen.SetActive(true);
            pauseScreen.GetComponent<PauseMenu>().TogglePause();
        }
    }
}
