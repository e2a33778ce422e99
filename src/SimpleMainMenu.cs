/*
 * Draws a two-by-two grid of character buttons around the screen centre; a click stores that
 * character's number under sessionPlayerType and loads LoadingScreen.
 */
using UnityEngine;

public class SimpleMainMenu : MonoBehaviour {

	/// <summary>
	/// Sizes come from screen height only, so each button is a quarter of the height wide and a
	/// sixth tall; at 1920 by 1080 each is 270 by 180, and the grid spans 540 by 360 around the
	/// centre.
	/// </summary>
	void OnGUI(){
		// Makes the button.
		if(GUI.Button(new Rect(Screen.width/2 - Screen.height/4, Screen.height/2 - Screen.height/6, Screen.height/4, Screen.height/6), "Dozer"))
			{
			   // This code is executed when the Button is clicked.
				PlayerPrefs.SetInt("sessionPlayerType", 1);
				Application.LoadLevel("LoadingScreen");
			}
		// Makes the button.
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2 - Screen.height/6, Screen.height/4, Screen.height/6), "Bolts"))
			{
			   // This code is executed when the Button is clicked.
				PlayerPrefs.SetInt("sessionPlayerType", 2);
				Application.LoadLevel("LoadingScreen");
			}
		// Makes the button.
		if(GUI.Button(new Rect(Screen.width/2 - Screen.height/4, Screen.height/2, Screen.height/4, Screen.height/6), "Triple A"))
			{
			   // This code is executed when the Button is clicked.
				PlayerPrefs.SetInt("sessionPlayerType", 3);
				Application.LoadLevel("LoadingScreen");
			}
		// Makes the button.
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2, Screen.height/4, Screen.height/6), "Ultra Circuit"))
			{
			   // This code is executed when the Button is clicked.
				PlayerPrefs.SetInt("sessionPlayerType", 0);
				// Ultra Circuit stores 0, not 4, the same number ToBattleScript stores for
				// ToBattleU.
				Application.LoadLevel("LoadingScreen");
			}
	}
}
