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

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(Folder, true);
	}
}
