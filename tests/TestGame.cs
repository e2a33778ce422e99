using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the game for one test: its own PlayerPrefs folder, an empty engine, and the
// game's static state as a new start of the program leaves it.
public class TestGame : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public TestGame()
	{
		Directory.CreateDirectory(Folder);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS_DIR", Folder);
		Restart();
	}

	// As if the program stopped and started again: what is on disk stays.
	public void Restart()
	{
		Engine.Reset();
		Soomla.Store.StoreInventory.Reload();
		SaveDataFirstTimeLoad.firstTimeLoaded = false;
		SaveDataManager.saveData = null;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(Folder, true);
	}
}
