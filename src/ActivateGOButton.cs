/*
 * Shows the assigned object when clicked or when its named input button is pressed, and a quit
 * button also sets the global playerIsQuitting flag.
 */
using UnityEngine;

public class ActivateGOButton : MonoBehaviour {
	
	public GameObject go;
	public string xboxButton;
	public bool quitButton;
	
	void OnClick() {
		go.SetActive(true);
		if(quitButton) {
			Globals.dickBox.playerIsQuitting = true;
		}
	}
	
	void Update() {
		// An empty button name turns off the controller shortcut, leaving only the click.
		if(xboxButton != string.Empty && Input.GetButtonDown(xboxButton)) {
			go.SetActive(true);
			if(quitButton) {
				Globals.dickBox.playerIsQuitting = true;
			}
		}
	}
}
