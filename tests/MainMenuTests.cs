/*
 * Walks the main menu from the title: moving between screens with buttons and Escape, cycling
 * characters, buying stat ranks, buying and equipping weapons, toggling hacks, picking a level and
 * setting options. Each test starts a TestGame at the title, clicks named objects, waits out
 * transitions and checks the menu state, labels, sprite names and the save, several restarting the
 * game to prove a change reached PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static SaveData Save { get { return SaveDataManager.saveData; } }

	[Fact]
	public void J3_ButtonsBackAndEscapeMoveBetweenTheScreensWithSounds()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Assert.False(GameObject.Find("BackButton") != null);
			game.Click("StartButton");
			Assert.True(TestGame.Find<AudioSource>("SoundHorns").isPlaying);
			// Clicked during the move away from the title, Options leaves the menu on the
			// character screen.
			game.Click("OptionsButton");
			game.Wait(1);
			Assert.Equal(MenuState.Characters, game.Screen);
			// Each sub-screen must leave the character screen, and Back must return to it once its
			// 1.6 s transition ends.
			foreach (string b in new[] { "ArmoryButton", "HacksButton", "StoreButton" })
			{
				game.Click(b);
				game.Wait(1.6f);
				Assert.NotEqual(MenuState.Characters, game.Screen);
				game.Click("BackButton");
				game.Wait(1.6f);
				Assert.Equal(MenuState.Characters, game.Screen);
			}
			// Escape steps from the character screen, and later from options, straight to the
			// title.
			game.Key(KeyCode.Escape);
			game.Wait(0.1f);
			Assert.Equal(MenuState.Title, game.Screen);
			Assert.Null(GameObject.Find("BackButton"));
			Assert.NotNull(GameObject.Find("SoshMeeds"));
			game.Click("OptionsButton");
			game.Wait(0.7f);
			Assert.Equal(MenuState.Options, game.Screen);
			game.Key(KeyCode.Escape);
			game.Wait(0.1f);
			Assert.Equal(MenuState.Title, game.Screen);
			// No errors may be logged across all these transitions.
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void J4_SwipingCyclesTheCharactersAndShowsTheirStats()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("StartButton");
			game.Wait(1);
			Assert.Equal("char_UltraCircuit", TestGame.SpriteName("CharacterName"));
			// The left arrow and the right swipe button step the selection from UltraCircuit to
			// TripleA and back, and the stats follow the selected character.
			game.Key(KeyCode.LeftArrow);
			game.Wait(0.2f);
			Assert.Equal(Characters.TripleA, Save.session.selectedCharacter);
			Assert.Equal("char_TripleA", TestGame.SpriteName("CharacterName"));
			Assert.Equal(GameData.Character(Characters.TripleA).description, TestGame.Text("CharacterDescription"));
			Assert.Equal("7", TestGame.Text("SPDValue"));
			game.Click("SwipeRightButton");
			game.Wait(0.2f);
			Assert.Equal(Characters.UltraCircuit, Save.session.selectedCharacter);
			Assert.Equal("5", TestGame.Text("SPDValue"));
		}
	}

	[Fact]
	public void J5_AnUpgradeTakesThePriceRaisesTheRankAndIsSaved()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("StartButton");
			game.Wait(1);
			// A fresh save holds 10000 gold; the first ATK rank costs 500 and the next is priced
			// 1000.
			Assert.Equal(10000, TestGame.Gold);
			game.Click("ATKUpgradeButton");
			Assert.Equal("Are you sure you want to upgrade for 500G?", TestGame.Text("ModalPrompt"));
			game.Click("ModalConfirm");
			Assert.Equal(9500, TestGame.Gold);
			Assert.Equal("Lvl1_Active", TestGame.SpriteName("ATKLevel1"));
			Assert.Equal("1000G", TestGame.Text("ATKPriceLabel"));

			game.Click("DEFUpgradeButton");
			game.Click("ModalCancel");
			Assert.Equal(9500, TestGame.Gold);
			Assert.Equal(0, Save.characters[0].defenseRank);

			// OVC can't be afforded, so it shows Not Enough C and opens no confirm modal.
			game.Click("OVCUpgradeButton");
			Assert.Equal("Not", TestGame.Text("OVCUpgradeLabel"));
			Assert.Equal("Enough C", TestGame.Text("OVCPriceLabel"));
			Assert.Null(GameObject.Find("ModalConfirm"));

			// No SaveData call comes before the restart, so the purchase itself must have written
			// the rank and gold.
			game.Restart();
			game.AtTitle();
			Assert.Equal(1, Save.characters[0].attackRank);
			Assert.Equal(9500, TestGame.Gold);
		}
	}

	[Fact]
	public void J5_ARankStopsAtFiveAndShowsFullyUpgraded()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			// From rank 4 the last rank costs 8000, leaving 2000 of the 10000; at rank 5 the
			// labels read Fully Upgraded and further clicks open no modal.
			Save.characters[0].AOERank = 4;
			game.Click("StartButton");
			game.Wait(1);
			Assert.Equal("8000G", TestGame.Text("AOEPriceLabel"));
			game.Click("AOEUpgradeButton");
			game.Click("ModalConfirm");
			Assert.Equal(5, Save.characters[0].AOERank);
			Assert.Equal(2000, TestGame.Gold);
			Assert.Equal("Fully", TestGame.Text("AOEUpgradeLabel"));
			Assert.Equal("Upgraded!", TestGame.Text("AOEPriceLabel"));
			Assert.Equal("Lvl5_Active", TestGame.SpriteName("AOELevel5"));
			game.Click("AOEUpgradeButton");
			Assert.Null(GameObject.Find("ModalConfirm"));
			Assert.Equal(2000, TestGame.Gold);
		}
	}

	[Fact]
	public void J6_TheArmoryUnlocksUpgradesAndEquipsWeaponsAndSavesThem()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("StartButton");
			game.Wait(1);
			game.Click("ArmoryButton");
			game.Wait(0.2f);
			Assert.Equal("LongSword", TestGame.Text("WeaponName"));
			// Two left steps from LongSword reach the locked HandCatapult, whose equip collider
			// stays disabled until it is bought.
			game.Key(KeyCode.LeftArrow);
			game.Wait(0.2f);
			Assert.Equal("JavelinBow", TestGame.Text("WeaponName"));
			game.Key(KeyCode.LeftArrow);
			game.Wait(0.2f);
			Assert.Equal("HandCatapult", TestGame.Text("WeaponName"));
			Assert.Equal("Buy", TestGame.Text("WeaponPurchaseText"));
			Assert.False(TestGame.Find<Collider>("EquipButton").enabled);

			game.Click("WeaponBuyButton");
			game.Click("ModalConfirm");
			Assert.True(Save.weapons[(int)Weapons.HandCatapult].unlocked);
			Assert.Equal(10000 - 2000, TestGame.Gold);
			// Buying again upgrades it to rank 2 for another 2000, which is why 6000 remains after
			// the restart.
			game.Click("WeaponBuyButton");
			game.Click("ModalConfirm");
			Assert.Equal(2, Save.weapons[(int)Weapons.HandCatapult].upgradeRank);
			Assert.Equal("Lvl1_Active", TestGame.SpriteName("WeaponLevel1"));

			game.Click("EquipButton");
			game.Click("EquipPrimary");
			Assert.Equal(Weapons.HandCatapult, Save.session.primaryWeapon);
			Assert.Equal("Primary\nWeapon", TestGame.Text("EquipLabel"));
			// Equipping JavelinBow as primary replaces HandCatapult, and that choice survives the
			// restart.
			game.Key(KeyCode.RightArrow);
			game.Wait(0.2f);
			game.Click("EquipButton");
			game.Click("EquipPrimary");
			Assert.Equal(Weapons.JavelinBow, Save.session.primaryWeapon);

			game.Restart();
			game.AtTitle();
			Assert.Equal(Weapons.JavelinBow, Save.session.primaryWeapon);
			Assert.Equal(2, Save.weapons[(int)Weapons.HandCatapult].upgradeRank);
			Assert.Equal(6000, TestGame.Gold);
		}
	}

	[Fact]
	public void J6_AWeaponThatCostsMoreThanTheGoldSaysNotEnough()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			// Leaves 1000 gold, short of the price of RobotArm, one step right of LongSword.
			Soomla.Store.StoreInventory.TakeItem("KS_Gold", 9000);
			game.Click("StartButton");
			game.Wait(1);
			game.Click("ArmoryButton");
			game.Key(KeyCode.RightArrow);
			game.Wait(0.2f);
			game.Click("WeaponBuyButton");
			Assert.Equal("Not", TestGame.Text("WeaponPurchaseText"));
			Assert.Equal("Enough G", TestGame.Text("WeaponPurchasePrice"));
			Assert.False(Save.weapons[(int)Weapons.RobotArm].unlocked);
		}
	}

	[Fact]
	public void J7_HacksToggleGreyOutTheirOppositeAndReachThePrefsOnTheNextSave()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("StartButton");
			game.Wait(1);
			game.Click("HacksButton");
			game.Wait(0.1f);
			game.Click("HackSuperSpeed");
			Assert.True(Save.hacks.Find(h => h.hack == Hacks.SuperSpeed).active);
			Assert.Equal("Hacks_On", TestGame.SpriteName("HackSuperSpeed"));
			// SuperSpeed and SuperSlow are opposites: while one is on, the other's collider is
			// disabled, so clicking it changes nothing.
			Assert.False(TestGame.Find<Collider>("HackSuperSlow").enabled);
			game.Click("HackSuperSlow");
			Assert.False(Save.hacks.Find(h => h.hack == Hacks.SuperSlow).active);
			game.Click("HackSuperSpeed");
			Assert.True(TestGame.Find<Collider>("HackSuperSlow").enabled);
			game.Click("HackCatMode");
			// Toggling a hack only changes the in-memory save; PlayerPrefs gets it at the next
			// SaveData call.
			Assert.DoesNotContain("CatMode\",\"active\":true", PlayerPrefs.GetString("SavedProgress"));
			SaveDataManager.SaveData();
			Assert.Contains("\"hack\":7,\"active\":true", PlayerPrefs.GetString("SavedProgress"));
		}
	}

	[Fact]
	public void J8_OnlyUnlockedLevelsArePickedAndToBattleLoadsTheLoadingScreen()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			// Unlocking levels[2] lets the Falls button be picked, while the Mountain button stays
			// drawn locked.
			Save.levels[2].unlocked = true;
			game.Click("StartButton");
			game.Wait(1);
			game.Click("LevelSelectButton");
			game.Wait(0.1f);
			game.Click("LevelButton(Clone) 2");
			Assert.Equal(Levels.Courtyard, Save.settings.startingLevel);
			Assert.Equal("Mountain_Locked", game.LevelButton(2).spriteName);
			game.Click("LevelButton(Clone) 3");
			Assert.Equal(Levels.Falls, Save.settings.startingLevel);
			Assert.Equal("Falls", TestGame.Text("LevelName"));
			Assert.Equal("Courtyard_UnSelected", game.LevelButton(1).spriteName);
			Assert.Equal("Falls_Selected", game.LevelButton(3).spriteName);
			// To Battle plays the camera animation first; the scene is still the menu at 4.9 s and
			// the loading screen by 5.1 s.
			game.Click("ToBattleButton");
			Assert.True(TestGame.Find<Animation>("MenuCamera").IsPlaying("Characters-Game"));
			game.Wait(4.9f);
			Assert.Equal("MainMenuRedux02", Application.loadedLevelName);
			game.Wait(0.2f);
			Assert.Equal("LoadingScreen", Application.loadedLevelName);
		}
	}

	[Fact]
	public void J9_OptionsToggleSoundAndHandednessAndSetTheQuality()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("OptionsButton");
			game.Wait(0.7f);
			// Audio off sets the listener volume to 0; after SaveData and a restart, both the hand
			// setting and the muted volume come back.
			game.Click("AudioButton");
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal("Audio_InActive", TestGame.SpriteName("AudioButton"));
			game.Click("HandButton");
			Assert.Equal("Handed_L", TestGame.SpriteName("HandButton"));
			Assert.True(Save.settings.leftHanded);
			Assert.False(Save.settings.soundEnabled);
			SaveDataManager.SaveData();
			game.Restart();
			game.AtTitle();
			Assert.True(Save.settings.leftHanded);
			Assert.Equal(0, AudioListener.volume);

			game.Click("OptionsButton");
			game.Wait(0.7f);
			// Confirming a quality applies level 0, stores it under the Quality pref and quits; on
			// the next start the shader LOD is capped at 100.
			game.Click("QualityLow");
			game.Click("QualityConfirm");
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.Equal(0, PlayerPrefs.GetInt("Quality", 2));
			Assert.True(Application.Quitting);
			game.Restart();
			game.AtTitle();
			Assert.Equal(100, Shader.globalMaximumLOD);
		}
	}
}
