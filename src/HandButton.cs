/*
 * Swaps the player's handedness on click, and sets this sprite's icon from the side that the
 * player's joystickLeft now reports.
 */
using UnityEngine;

public class HandButton : MonoBehaviour {

	public void OnClick() {
		// Toggles first, so the icon reflects the new side.
		Globals.dickBox.player.GetComponent<Player>().ToggleLeftRightHand();
		UpdateHandIcon();
	}
	
    void UpdateHandIcon() {
        Player playerScript = Globals.dickBox.player.GetComponent<Player>();
        // A joystickLeft on the LEFT side shows the Handed_R icon, and any other side shows
        // Handed_L.
        if(playerScript.joystickLeft.side == CustomThumbstick.joystickSide.LEFT) {
            gameObject.GetComponent<UISprite>().spriteName = "Handed_R";
        } else {
            gameObject.GetComponent<UISprite>().spriteName = "Handed_L";
        }
    }

    void OnEnable() {
        UpdateHandIcon();
    }
}
