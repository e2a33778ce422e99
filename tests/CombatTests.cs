using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static WaveController Waves { get { return TestGame.Waves; } }

	static GameObject Kind(string name)
	{
		return System.Array.Find(Waves.waves[0].enemyPrefabs, p => p.name == name);
	}

	static GameObject Spawn(string kind, Vector3 at)
	{
		GameObject enemy = (GameObject)Object.Instantiate(Kind(kind), at, Quaternion.identity);
		Waves.enemyList.Add(enemy);
		return enemy;
	}

	[Fact]
	public void J18_WavesSpawnOutOfViewUpToTheirThreatThenTheNextWaveRaisesTheMultiplier()
	{
		using (TestGame game = TestGame.Arena(false))
		{
			Wave first = Waves.waves[0];
			EnemySpawnPoint[] points = Waves.GetComponentsInChildren<EnemySpawnPoint>();
			for (int i = 0; i < 400 && Waves.currentWave == 0; i++)
			{
				game.Wait(0.1f);
				Assert.True(first.onScreenThreat <= first.maxOnScreenThreat);
				foreach (GameObject enemy in Waves.enemyList.ToArray())
				{
					Assert.Equal("AxeGnome(Clone)", enemy.name);
					EnemySpawnPoint at = System.Array.Find(points, p => Vector3.Distance(p.transform.position, enemy.transform.position) < 1);
					Assert.False(at.isInFrustum);
					enemy.GetComponent<Health>().TakeDamage(100);
				}
				if (i == 60)
					Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text.StartsWith("Wave"));
			}
			Assert.Equal(1, Waves.currentWave);
			Assert.Equal(first.totalWaveThreat, Waves.totalKills);
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Assert.Equal(100, TestGame.Player.bonusGold);
		}
	}

	[Fact]
	public void J18_WeightsPickEnemiesInProportionAndNeverAZeroWeight()
	{
		Dictionary<int, int> weights = new Dictionary<int, int> { { 0, 0 }, { 1, 3 }, { 2, 1 } };
		int[] counts = new int[3];
		for (int i = 0; i < 4000; i++)
			counts[WeightedRandomizer.From(weights).TakeOne()]++;
		Assert.Equal(0, counts[0]);
		Assert.InRange(counts[1] / (float)counts[2], 2.5f, 3.6f);
	}

	[Fact]
	public void J18_LaterWaveSetsTakeTheSecondPlayThroughWithMoreThreatUpToTheCeiling()
	{
		using (TestGame game = TestGame.Arena())
		{
			Waves.SetCurrentWaveSet(5);
			Assert.Equal(5, Waves.currentWaveSet);
			Assert.Same(Waves.playThru2Waves[0].waves, Waves.waves);
			Assert.Equal(2 + 10, Waves.waves[0].totalWaveThreat);
			Assert.Equal(3 + 5, Waves.waves[0].maxOnScreenThreat);
			Waves.SetCurrentWaveSet(10);
			Assert.Equal(Waves.maxEverTotalWaveThreat, Waves.waves[0].totalWaveThreat);
			Assert.Equal(Waves.maxEverOnScreenThreat, Waves.waves[0].maxOnScreenThreat);
		}
	}

	[Fact]
	public void J18_TheMultiplierRisesForAWaveWithoutDeathsStopsAtTenAndResetsOnADeath()
	{
		using (TestGame game = TestGame.Arena(true, save => save.hacks.Find(h => h.hack == Hacks.InstaDeath).active = true))
		{
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Globals.dickBox.currentMultiplier = 10;
			Waves.NextWave();
			Assert.Equal(10, Globals.dickBox.currentMultiplier);
			Waves.incrementNumDeathsInWave();
			Waves.NextWave();
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Assert.Equal(2, Waves.currentWave);
		}
	}
}
