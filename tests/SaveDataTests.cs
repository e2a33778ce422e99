/*
 * Checks that a first start fills the save from the prefabs, and that values written by SaveData
 * come back after a restart, where saveData stays null until the 2.1 s load.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void DefaultsComeFromThePrefabsThenSavedProgressIsReadBackAfterARestart()
	{
		using (TestGame game = new TestGame())
		{
			game.Wait(2.1f);
			SaveData data = SaveDataManager.saveData;
			Assert.Equal(GameData.CharacterOrder, data.characters.ConvertAll(c => c.name).ToArray());
			Assert.Equal(9, data.weapons.Count);
			Assert.True(data.settings.soundEnabled);

			// Changes one field each in characters, weapons, settings and hacks.
			data.characters[1].attackRank = 3;
			data.weapons[0].upgradeRank = 2;
			data.settings.leftHanded = true;
			data.hacks[0].active = true;
			SaveDataManager.SaveData();

			game.Restart();
			Assert.Null(SaveDataManager.saveData);
			game.Wait(2.1f);
			data = SaveDataManager.saveData;
			Assert.Equal(3, data.characters[1].attackRank);
			Assert.Equal(2, data.weapons[0].upgradeRank);
			Assert.True(data.settings.leftHanded);
			Assert.True(data.hacks[0].active);
			Assert.Empty(Engine.Errors);
		}
	}
}
