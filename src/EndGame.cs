/*
 * Ends the game from a UI callback: tells the player's Player component the game is over, then
 * hides the continue UI. CallContinue takes the continue instead.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
	public GameObject ContinueUI;
	
	public void CallGameOver()
	{
		Globals.dickBox.player.GetComponent<Player>().Gameover();
		ContinueUI.SetActive(false);
	}

	public void CallContinue()
	{
		Globals.dickBox.player.GetComponent<Player>().Continue();
	}
}
