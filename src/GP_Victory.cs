/*
 * When the victory object is enabled, reports leaderboard scores and wave achievements if signed
 * in, then always opens an interstitial. Gold goes to a hack-mode board if any hack that changes
 * more than looks is active, and to the standard board otherwise. A farthest-wave score is built
 * from the wave set, the starting level and the wave.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GP_Victory : MonoBehaviour
{
	void OnEnable()
	{
		if( Globals.playConnected )
		{
			SubmitHighScore();
			CheckAchievements();
		}
		Globals.dickBox.chartboostScript.OpenInterstitial();
	}
	
	void SubmitHighScore()
	{
		// Determine whether to submit standard or hackMode highscores
		bool hackMode = false;
		for (int i = 0; i < SaveDataManager.saveData.hacks.Count; i++)
		{
			// One such hack is enough, and aesthetics-only hacks never switch boards.
			if(!SaveDataManager.saveData.hacks[i].aestheticsOnly && SaveDataManager.saveData.hacks[i].active)
				hackMode = true;
		}
		
		if (hackMode)
		{
			// Submit current gold count to the proper hack mode leaderboard
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(Globals.dickBox.player.GetComponent<Player>().gold, 
			                                                       "YOUR_LEADERBOARD_ID_HACK_GOLD",
			                                                       (bool success) => {});
		}
		else
		{
			// Submit current gold count to the standard leaderboard
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(Globals.dickBox.player.GetComponent<Player>().gold, 
			                                                       "YOUR_LEADERBOARD_ID_STANDARD_GOLD",
			                                                       (bool success) => {});
		}
		
		// First grab the starting level to determine the global farthest wave
		int levelNum;
		switch (SaveDataManager.saveData.settings.startingLevel)
		{
			case Levels.Courtyard:
				levelNum = 0;
				break;
			case Levels.Mountain:
				levelNum = 1;
				break;
			case Levels.Falls:
				levelNum = 2;
				break;
			// Unlisted levels count as level 0.
			default:
				levelNum = 0;
				Debug.LogWarning("Additional level information required!");
				break;
		}
		
		// Set up farthest wave int value
		int farthestWave = ((Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet - 1) * 10)
			+ (levelNum * 10)
				+ (Globals.dickBox.waveController.GetComponent<WaveController>().currentWave + 1);
		
		// Now submit the score to the proper leaderboard
		GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(farthestWave,
		                                                       "YOUR_LEADERBOARD_ID_FARTHEST_WAVE",
		                                                       (bool success) => {});
	}
	
	void CheckAchievements()
	{
		WaveController waveController = Globals.dickBox.waveController.GetComponent<WaveController>();
		// A finished wave set is one less than currentWaveSet; for example, currentWaveSet 4 gives
		// 3 and reports both wave-set achievements.
		int waveSet = waveController.currentWaveSet - 1;
		
		// Check for each achievement
		if (waveSet >= 1)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_WAVE_SET_1", 100.0f, (bool success) => {});
		}

		if (waveSet >= 3)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_WAVE_SET_3", 100.0f, (bool success) => {});
		}
		
		// Check if the leftHand achievement is complete
		if (SaveDataManager.saveData.settings.leftHanded)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_LEFT_HANDED", 100.0f, (bool success) => {});
		}
    }
}
