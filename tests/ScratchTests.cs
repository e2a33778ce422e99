using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchTests
{
	readonly ITestOutputHelper output;
	public ScratchTests(ITestOutputHelper output) { this.output = output; }

	[Fact]
	public void Scratch()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			SaveDataManager.saveData.settings.firstTimeControls = false;
			game.InLevel();
			TestGame.Player.GetComponent<Health>().maxHealth = 100000;
			TestGame.Player.GetComponent<Health>().currentHealth = 100000;
			for (int i = 0; i < 120; i++) {
				float a = i * 0.7f;
				game.Stick("right", Mathf.Cos(a), Mathf.Sin(a), 1f);
				if (i % 10 == 0) output.WriteLine("t " + Time.time + " wave " + TestGame.Waves.currentWave + " kills " + TestGame.Waves.totalKills + " enemies " + TestGame.Waves.enemyList.Count + " hp " + TestGame.Player.GetComponent<Health>().currentHealth + " oc " + TestGame.Player.overclockCharge + " gold " + TestGame.Player.gold);
			}
			foreach (string e in Engine.Errors) output.WriteLine(e.Substring(0, System.Math.Min(300, e.Length)));
		}
	}
}
