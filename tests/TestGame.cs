using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the game through the host's scenes, with its own PlayerPrefs folder.
public class TestGame : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public TestGame()
	{
		Directory.CreateDirectory(Folder);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_DIR", Folder);
		Scenes.Start();
	}

	// As if the program stopped and started again: what is on disk stays.
	public void Restart() { Scenes.Start(); }

	public void Wait(float seconds) { Engine.Run(seconds); }

	// What a player does, as the host's commands do it.
	public void Click(string name) { Program.Run("click " + name); }
	public void Key(KeyCode key) { Program.Run("key " + key); }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Find<UILabel>(name).text; }
	public static string SpriteName(string name) { return Find<UISprite>(name).spriteName; }
	public static int Gold { get { return Soomla.Store.StoreInventory.GetItemBalance("KS_Gold"); } }

	// From the splash to the main menu's title screen.
	public TestGame AtTitle() { Wait(2.2f); return this; }
	// Straight into a level from the title screen, with the save as the test set it.
	public TestGame InLevel(string scene = "CourtyardRedux")
	{
		Application.LoadLevel(scene);
		Wait(0.1f);
		return this;
	}
	public static Player Player { get { return Globals.dickBox.player.GetComponent<Player>(); } }
	public static WaveController Waves { get { return Globals.dickBox.waveController.GetComponent<WaveController>(); } }
	public void Stick(string side, float x, float y, float seconds) { Program.Stick(side, x, y, seconds); }

	// An enemy of the first wave's kind, placed by hand where the test wants it.
	public static GameObject Enemy(Vector3 position, int prefab = 0)
	{
		GameObject enemy = (GameObject)UnityEngine.Object.Instantiate(Waves.waves[0].enemyPrefabs[prefab], position, Quaternion.identity);
		Waves.enemyList.Add(enemy);
		return enemy;
	}

	// In a level with the tutorial seen and, if asked, no waves spawning, for tests that place enemies.
	public static TestGame Arena(bool quiet = true, System.Action<SaveData> setup = null)
	{
		TestGame game = new TestGame().AtTitle();
		SaveDataManager.saveData.settings.firstTimeControls = false;
		if (setup != null)
			setup(SaveDataManager.saveData);
		game.InLevel();
		if (quiet)
			Waves.StopAllCoroutines();
		return game;
	}

	public UISprite LevelButton(int n) { return UnityEngine.Object.FindObjectsOfType<LevelButton>()[n - 1].GetComponent<UISprite>(); }
	public MenuState Screen { get { return UnityEngine.Object.FindObjectOfType<MenuManager>().currentMenu.menuType; } }

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(Folder, true);
	}
}
