/*
 * Handles Google Play Games buttons. Once signed in, button 0 opens achievements and button 1
 * opens leaderboards; until then, any click starts sign-in instead.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayButtons : MonoBehaviour {

	public int achievements;
	public int leaderboards = 1;

	public void PlayClick (int buttonNumber) {
		if (Globals.playConnected) {
			if (buttonNumber == 0) {
				print ("Achievements");
				PlayGamesPlatform.Instance.ShowAchievementsUI();
			} else if (buttonNumber ==1){
				print ("LeaderBoards");
				PlayGamesPlatform.Instance.ShowLeaderboardUI();
			}
		} else {
			print ("Connecting");
			PlayGamesPlatform.DebugLogEnabled = true;
			// The callback stores the sign-in result in Globals.playConnected, so the requested
			// screen opens on a later click, not this one.
			PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
				if (success) {
					Globals.playConnected = true;
				} else {
					Globals.playConnected = false;
				}});
		}

	}
}
