/*
 * Loads the MainMenuQuavivo scene when the Escape key is pressed.
 */
using UnityEngine;

public class ToSimpleMainMenu : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenuQuavivo");
		}
	}
}
