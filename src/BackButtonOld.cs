/*
 * Hides the assigned object on click, and as an unquit button also clears the playerIsQuitting
 * flag that quit buttons set.
 */
using UnityEngine;

public class BackButtonOld : MonoBehaviour {
	
	public GameObject gameObjToDisable;
	public bool unquitButton = false;
	
	public void OnClick()
	{
		gameObjToDisable.SetActive(false);
		if(unquitButton) {
			Globals.dickBox.playerIsQuitting = false;	
		}
	}
}
