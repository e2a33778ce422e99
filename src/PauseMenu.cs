/*
 * Pauses by remembering Time.timeScale and then zeroing it. It also plays this object's audio,
 * hides the sound object and shows the current gold and coolant. Resuming restores the saved
 * scale, hides this menu and brings the sound back; Unpause repeats that resume branch.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
    private bool isPaused = false;
    private float timeScaleBeforePause;

    public UILabel gold;
    public UILabel coolant;


    public void TogglePause()
    {

        if (!isPaused)
        {
            // Saved so that resuming restores a slowed or sped-up time scale rather than forcing
            // it to 1.
            timeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0;
            isPaused = true;
            audio.Play();

            Globals.dickBox.soundObject.SetActive(false);

            gold.text = Globals.dickBox.player.GetComponent<Player>().gold.ToString("D7") + "G";
            coolant.text = Globals.dickBox.player.GetComponent<Player>().coolant.ToString();
        }
        else
        {
            Time.timeScale = timeScaleBeforePause;
            gameObject.SetActive(false);
            isPaused = false;
            audio.Stop();
            Globals.dickBox.soundObject.SetActive(true);

        }
    }

    public void Unpause()
    {
        Time.timeScale = timeScaleBeforePause;
        gameObject.SetActive(false);
        isPaused = false;
        audio.Stop();
        Globals.dickBox.soundObject.SetActive(true);
    }
}
