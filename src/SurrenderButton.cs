/*
 * On click, loads the MainMenu scene without saving anything.
 */
using UnityEngine;

public class SurrenderButton : MonoBehaviour {
	
	void OnClick() {
		Surrender();
	}
	
	void Surrender() {
		Application.LoadLevel("MainMenu");
	}
}
