using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
	static void BuildSaveScene()
	{
		SaveDataManager manager = new GameObject("SaveDataManager").AddComponent<SaveDataManager>();
		manager.playerPrefabs = new List<Player>();
		foreach (Characters c in new[] { Characters.UltraCircuit, Characters.Dozer })
		{
			Player prefab = new GameObject(c.ToString()).AddComponent<Player>();
			prefab.stats = new CharacterStats { name = c, displayName = c.ToString(), attackValues = new float[] { 1, 2 }, healthValues = new float[] { 10, 20 } };
			Engine.MakePrefab(prefab.gameObject);
			manager.playerPrefabs.Add(prefab);
		}
		Weapon weapon = new GameObject("LongSword").AddComponent<Weapon>();
		weapon.stats = new WeaponStats { name = Weapons.LongSword, unlocked = true, upgradePrices = new[] { 100, 200 } };
		Engine.MakePrefab(weapon.gameObject);
		manager.weaponPrefabs = new List<Weapon> { weapon };
		manager.defaultLevels = new List<LevelStats> { new LevelStats { name = Levels.Courtyard, sceneName = "CourtyardRedux", unlocked = true } };
		manager.defaultHacks = new List<HackStats> { new HackStats { hack = Hacks.CatMode } };
		manager.defaultSession = new SessionStats { multiplier = 1, lives = 3 };
		manager.defaultSettings = new GameStats { soundEnabled = true };
		new GameObject("FirstTimeLoad").AddComponent<SaveDataFirstTimeLoad>().saveDataManager = manager;
	}

	[Fact]
	public void DefaultsAreBuiltThenSavedProgressIsReadBackAfterARestart()
	{
		using (TestGame game = new TestGame())
		{
			Engine.AddScene("Save", BuildSaveScene);
			Engine.Start("Save");
			SaveData data = SaveDataManager.saveData;
			Assert.Equal(new[] { Characters.UltraCircuit, Characters.Dozer }, data.characters.ConvertAll(c => c.name));
			Assert.Equal(Weapons.LongSword, data.weapons[0].name);
			Assert.True(data.settings.soundEnabled);

			data.characters[1].attackRank = 3;
			data.weapons[0].upgradeRank = 2;
			data.settings.gold = 1234;
			data.hacks[0].active = true;
			SaveDataManager.SaveData();

			game.Restart();
			Engine.AddScene("Save", BuildSaveScene);
			Engine.Start("Save");
			data = SaveDataManager.saveData;
			Assert.Equal(3, data.characters[1].attackRank);
			Assert.Equal(2, data.weapons[0].upgradeRank);
			Assert.Equal(1234, data.settings.gold);
			Assert.True(data.hacks[0].active);
			Assert.Empty(Engine.Errors);
		}
	}
}
