/*
 * Drives the game from its title screen through the store, sign-in and share buttons, checking the
 * gold balance in the store inventory and flags in the shared save data. Each test starts a fresh
 * TestGame with its own PlayerPrefs folder. It clicks named objects, waits engine seconds, then
 * asserts on labels, balances and save fields. Billing is a delegate that answers whether a
 * purchase is paid, and only the paid-purchase test swaps in one that returns true.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>
	/// Reads SaveDataManager.saveData on every access, so after a restart it sees the save as
	/// reloaded.
	/// </summary>
	static SaveData Save { get { return SaveDataManager.saveData; } }

	static void OpenStore(TestGame game)
	{
		// The waits give each screen time to come up before the next click and before labels are
		// read.
		game.Click("StartButton");
		game.Wait(1);
		game.Click("StoreButton");
		game.Wait(0.1f);
	}

	[Fact]
	public void J10_TheStoreShowsItsPacksAndAnUnpaidPurchaseGrantsNothing()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Assert.Equal(10000, TestGame.Gold);
			Assert.False(Save.settings.firstPlay);
			OpenStore(game);
			Assert.Equal("UltraCircuit", TestGame.Text("StoreCharacter"));
			Assert.Equal("LevelUpUltraCircuit", TestGame.SpriteName("StoreCharacterSprite"));
			// The label pads gold to seven digits plus G, so 10000 becomes "0010000G".
			Assert.Equal("0010000G", TestGame.Text("CharGold"));
			foreach (string pack in new[] { "SmallSackButton", "LargeSackButton", "CharacterMaxButton", "AllCharactersMaxButton" })
				game.Click(pack);
			Assert.Equal(10000, TestGame.Gold);
			Assert.Equal(0, Save.characters[0].attackRank);

			// Restart keeps the disk, so gold still at 10000 shows the refused purchases were
			// never stored.
			game.Restart();
			game.AtTitle();
			Assert.Equal(10000, TestGame.Gold);
		}
	}

	[Fact]
	public void J10_APaidPurchaseGrantsThePackAndTheGoodsTheirEffects()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			try
			{
				Billing.Service = (product, price) => true;
				OpenStore(game);
				game.Click("SmallSackButton");
				// The small sack adds 150000 (10000 to 160000). The large sack adds 250000 (to
				// 410000) plus 10 coolant, while its own pack item stays at 0.
				Assert.Equal(160000, TestGame.Gold);
				game.Click("LargeSackButton");
				Assert.Equal(410000, TestGame.Gold);
				Assert.Equal(10, StoreInventory.GetItemBalance("KS_Coolant"));
				Assert.Equal(0, StoreInventory.GetItemBalance("largeSack_Item_ID"));
				// Only the first character reaches rank 5, and the label still reading 0410000G
				// shows this pack costs no gold.
				game.Click("CharacterMaxButton");
				Assert.Equal(5, Save.characters[0].attackRank);
				Assert.Equal(0, Save.characters[1].attackRank);
				Assert.Equal("0410000G", TestGame.Text("CharGold"));
			}
			finally
			{
				// Puts back a refusing service so the following tests, which never run in
				// parallel, see unpaid purchases.
				Billing.Service = (product, price) => false;
			}
		}
	}

	[Fact]
	public void J11_ThePlayerSignsInAndMaxedUpgradesReportAchievements()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Assert.True(Globals.playConnected);
			CharacterStats c = Save.characters[0];
			// With three ranks at 5 and AOE at 4, one paid upgrade maxes the character.
			c.attackRank = c.defenseRank = c.overclockRank = 5;
			c.AOERank = 4;
			StoreInventory.GiveItem("KS_Gold", 10000);
			game.Click("StartButton");
			game.Wait(1);
			game.Click("AOEUpgradeButton");
			game.Click("ModalConfirm");
			Assert.True(GooglePlayGames.PlayGamesPlatform.Instance.Achievements.ContainsKey("YOUR_ACHIEVEMENT_ID_CHARACTER_MAXED"));
		}
	}

	[Fact]
	public void J12_SharingOnFacebookAndTwitterPaysOnceEach()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			game.Click("FacebookButton");
			// Each network pays 5000 once (10000, 15000, 20000). A repeat pays nothing.
			Assert.Equal(15000, TestGame.Gold);
			Assert.Equal("Posted! Here's 5000G!", TestGame.Text("ShareText"));
			Assert.True(Save.settings.fbPosted);
			game.Click("TwitterButton");
			game.Click("TwitterConfirm");
			Assert.Equal(20000, TestGame.Gold);
			game.Click("FacebookButton");
			Assert.Equal(20000, TestGame.Gold);
			Assert.Equal("Already Posted", TestGame.Text("ShareText"));
			game.Wait(5.1f);
			Assert.False(TestGame.Find<UILabel>("ShareText").enabled);
		}
	}
}
