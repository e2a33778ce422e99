/*
 * Unpauses by sending TogglePause up the hierarchy, on a click or on the Start or B controller
 * button.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour {
	
	public GameObject areYouSureMenuObject;
	
	public void OnClick()
	{
		Debug.Log("resume button on click");
		gameObject.SendMessageUpwards("TogglePause", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update()
	{
		if(Input.GetButtonDown("Start") || Input.GetButtonDown("B"))
		{
			// Controller input is ignored while the quit prompt has set playerIsQuitting, so Start
			// or B cannot unpause behind it.
			if(!Globals.dickBox.playerIsQuitting) {
				gameObject.SendMessageUpwards("TogglePause", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
