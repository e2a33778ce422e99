/*
 * Drives runs in a test arena to their end: damage and lives leading to the continue menu or game
 * over, the victory screen banking a finished wave set, pausing, and the rewards the game over
 * screen pays. Each test builds a TestGame, often with a lambda that edits the save, waits out
 * game time and asserts on scene objects, Time.timeScale, banked gold and the JSON in the
 * SavedProgress preference.
 */
using UnityEngine;
using Xunit;

public class EndOfRunTests
{
	/// <summary>
	/// Shorthand for the save that SaveDataManager holds, read afresh on each access.
	/// </summary>
	static SaveData Save { get { return SaveDataManager.saveData; } }

	[Fact]
	public void J23_HitsShowOnTheBarAndShakeTheCameraLivesRunOutToTheContinueMenuWhichGivesOneLifeOnce()
	{
		// With 2 lives the first death drops to 1 and respawns at full health, the second opens
		// the continue menu, and the third, after one continue, goes straight to game over.
		using (TestGame game = TestGame.Arena(true, save => save.session.lives = 2))
		{
			Player player = TestGame.Player;
			Health health = player.GetComponent<Health>();
			player.SendMessage("TakeDamage", 2f);
			game.Wait(0.2f);
			Assert.True(TestGame.Find<UISprite>("HealthBar").fillAmount < 1);
			// The shake moves on both axes, not along one diagonal.
			int offDiagonal = 0;
			// A shake along x = y would keep both axes within 0.05 of each other, so more than
			// five of these ten samples must fall off that line.
			for (int i = 0; i < 10; i++, game.Wait(0.02f))
			{
				Vector3 shake = Globals.dickBox.gameCam.transform.localPosition;
				if (Mathf.Abs(shake.x - shake.y) > 0.05f)
					offDiagonal++;
			}
			Assert.True(offDiagonal > 5);

			player.SendMessage("TakeDamage", 1000f);
			game.Wait(1.6f);
			Assert.Equal(1, player.lives);
			Assert.Equal(health.maxHealth, health.currentHealth);
			Assert.Null(GameObject.Find("ContinueMenu"));

			game.Wait(3.1f);
			player.SendMessage("TakeDamage", 1000f);
			game.Wait(1.6f);
			Assert.NotNull(GameObject.Find("ContinueMenu"));
			game.Click("ContinueButton");
			Assert.Equal(1, player.lives);
			Assert.Null(GameObject.Find("ContinueMenu"));

			game.Wait(3.1f);
			player.SendMessage("TakeDamage", 1000f);
			game.Wait(1.6f);
			Assert.NotNull(GameObject.Find("GameOverScreen"));
			Assert.Null(GameObject.Find("ContinueMenu"));
			// Game over stops time, shows one interstitial, posts a score under the leaderboard
			// key and saves the one life the continue left.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(1, Object.FindObjectOfType<KS_ChartBoost>().interstitialsShown);
			Assert.True(GooglePlayGames.PlayGamesPlatform.Instance.Scores.ContainsKey("YOUR_LEADERBOARD_ID_FARTHEST_WAVE"));
			Assert.Contains("\"lives\":1", PlayerPrefs.GetString("SavedProgress"));
		}
	}

	[Fact]
	public void J23_GivingUpEndsTheRunAndRetryStartsANewOne()
	{
		// With one life the first death opens the continue menu; giving up skips it, and retry
		// must put timeScale back to 1 after game over set it to 0.
		using (TestGame game = TestGame.Arena(true, save => save.session.lives = 1))
		{
			TestGame.Player.SendMessage("TakeDamage", 1000f);
			game.Wait(1.6f);
			game.Click("GiveUpButton");
			Assert.NotNull(GameObject.Find("GameOverScreen"));
			game.Click("RetryButton");
			game.Wait(0.1f);
			Assert.Equal("LoadingScreen", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void J24_AfterTheKnightDiesTheVictoryScreenBanksTheRunAndTheNextLevelLoads(int waveSet)
	{
		using (TestGame game = TestGame.Arena())
		{
			WaveController waves = TestGame.Waves;
			waves.SetCurrentWaveSet(waveSet);
			Player player = TestGame.Player;
			waves.currentWave = waves.waves.Count - 1;
			waves.totalKills = 42;
			player.gold = 500;
			player.coolant = 3;
			SaveDataManager.saveData.session.coolant = 3;
			int bank = TestGame.Gold;
			// Starting on the last wave, NextWave ends the set, and with the knight marked dead
			// the victory screen is up within the 8.1 s wait.
			waves.NextWave();
			waves.isKnightDead = true;
			game.Wait(2.1f + 6);
			Assert.Equal(1, Object.FindObjectOfType<KS_ChartBoost>().interstitialsShown);
			int earned = player.gold;
			// 500 held plus the 2000 survival bonus is 2500, printed with D7 as 0002500G.
			Assert.Equal(500 + 1000 * 2, earned);
			Assert.Equal(bank + earned, TestGame.Gold);
			Assert.Equal(3, Soomla.Store.StoreInventory.GetItemBalance("KS_Coolant"));
			Assert.Equal(earned.ToString("D7") + "G", TestGame.Text("GoldEarned"));
			// Set 1 shows 9 waves and 0 villages and moves the session to wave 2; set 2 shows 19,
			// 1 and wave 3.
			Assert.Equal((9 + (waveSet - 1) * 10).ToString(), TestGame.Text("WavesCompleted"));
			Assert.Equal("42", TestGame.Text("EnemiesVanquished"));
			Assert.Equal((waveSet - 1).ToString(), TestGame.Text("VillagesLiberated"));
			Assert.Equal("2000", TestGame.Text("SurvivalBonus"));
			game.Wait(4.1f);
			Assert.Equal("MountainRedux", Application.loadedLevelName);
			Assert.True(Save.levels[1].unlocked);
			Assert.Equal(waveSet + 1, Save.session.currentWave);
		}
	}

	[Fact]
	public void J25_PauseStopsTimeShowsTheCurrenciesAndResumesRestartsOrQuits()
	{
		using (TestGame game = TestGame.Arena(true, save => save.hacks.Find(h => h.hack == Hacks.CatMode).active = true))
		{
			// Cat mode is on, so the pause menu shows Paws in place of Paused1.
			TestGame.Player.gold = 250;
			game.Click("PauseButton");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("0000250G", TestGame.Text("PauseGold"));
			Assert.NotNull(GameObject.Find("Paws"));
			Assert.Null(GameObject.Find("Paused1"));
			game.Click("ResumeButton");
			Assert.Equal(1, Time.timeScale);
			Assert.Null(GameObject.Find("PauseMenu"));

			// Start toggles pause; the third tap pauses again so Quit can be clicked.
			Input.Tap("Start");
			game.Wait(0.1f);
			Assert.Equal(0, Time.timeScale);
			Input.Tap("Start");
			game.Wait(0.1f);
			Assert.Equal(1, Time.timeScale);
			Input.Tap("Start");
			game.Wait(0.1f);
			game.Click("QuitButton");
			game.Key(KeyCode.Escape);
			game.Wait(0.1f);
			Assert.Equal("MainMenuRedux02", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
			// The saved progress holds gold 0, not the run's 250.
			Assert.Contains("\"gold\":0", PlayerPrefs.GetString("SavedProgress"));

			game.InLevel();
			game.Click("PauseButton");
			game.Click("RestartButton");
			game.Wait(0.1f);
			Assert.Equal("LoadingScreen", Application.loadedLevelName);
		}
	}

	[Fact]
	public void J27_TheCrossPromotionPanelPaysOnOpeningAndOnceMoreForItsLink()
	{
		using (TestGame game = TestGame.Arena(true, save => save.session.lives = 1))
		{
			TestGame.Player.Gameover();
			int gold = TestGame.Gold;
			KS_ChartBoost ads = Object.FindObjectOfType<KS_ChartBoost>();
			// The panel doesn't open on every click, so MoreGames is clicked up to 30 times;
			// opening it pays 150.
			for (int i = 0; i < 30 && GameObject.Find("CP99Panel") == null; i++)
				game.Click("MoreGamesButton");
			Assert.True(ads.interstitialsShown >= 1);
			Assert.Equal(gold + 150, TestGame.Gold);
			// The second click adds nothing: 400 is 150 for opening plus one link payout of 250.
			game.Click("CP99Link");
			game.Click("CP99Link");
			Assert.Equal(gold + 400, TestGame.Gold);
			game.Click("CP99Close");
			Assert.Null(GameObject.Find("CP99Panel"));
		}
	}

	[Fact]
	public void J12_TheGameOverScreenSharesTheRunOnceForItsReward()
	{
		using (TestGame game = TestGame.Arena())
		{
			TestGame.Waves.totalKills = 7;
			TestGame.Player.Gameover();
			int gold = TestGame.Gold;
			game.Click("VictoryFacebook");
			Assert.Equal(gold + 1000, TestGame.Gold);
			Assert.Equal("Posted! Here's 1000G!", TestGame.Text("VictoryShareText"));
			game.Click("VictoryTwitter");
			Assert.StartsWith("I Just Vanquished 7 Enemies", TestGame.Text("VictoryTwitterText"));
			game.Click("VictoryTwitterConfirm");
			// After the Twitter confirm and a second Facebook click the gain totals 2000 and the
			// text reads Already Posted.
			game.Click("VictoryFacebook");
			Assert.Equal(gold + 2000, TestGame.Gold);
			Assert.Equal("Already Posted", TestGame.Text("VictoryShareText"));
		}
	}
}
