/*
 * Turns on plugin logging and starts Play Games sign-in on Awake; the asynchronous result sets the
 * global flag that other scripts check before reporting.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

public class GooglePlay : MonoBehaviour {
	
	void Awake()
	{
		
	    // for showing debug messages in Logcat
		PlayGamesPlatform.DebugLogEnabled = true;
		
		//For Login Support, use this to login a player securely on Android:
		PlayGamesPlatform.Instance.localUser.Authenticate((bool AuthenResult) => {
				//handle success or failure
			if( AuthenResult ){
				Globals.playConnected = true;
			}else{
				Globals.playConnected = false;
			}
		});
	}
}
