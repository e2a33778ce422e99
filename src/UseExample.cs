/*
 * Initializes the iOS native plugin and Game Center on wake, then draws two buttons: a rating
 * pop-up and the leaderboards.
 */
using UnityEngine;

public class UseExample : MonoBehaviour {

	void Awake() {
		IOSNative.instance.Init();
		GameCenterManager.init();
	}


	void OnGUI() {

		if(GUI.Button(new Rect(330, 10, 150, 50), "Show Rate pop up")) {
			IOSNative.showRateUsPopUP("Your title", "Your Message", "Okay",  "Later", "No");
		}


		if(GUI.Button(new Rect(330, 70, 150, 50), "Show leadeboard")) {

			// Leaderboards open only after Game Center reports a player.
			if(GameCenterManager.player != null) {
				GameCenterManager.showLeaderBoards();
			}
		}


	}
}
