using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void AMeleeEnemyPathsAroundTheWallToThePlayerAndHurtsIt()
	{
		using (TestGame game = TestGame.Arena())
		{
			GameObject enemy = TestGame.Enemy(new Vector3(0, 0, 14));
			Health player = TestGame.Player.GetComponent<Health>();
			game.Wait(0.1f);
			Assert.True(enemy.GetComponent<EnemyAI>().isPathFinding);
			float closest = float.MaxValue;
			for (int i = 0; i < 200 && player.currentHealth == player.maxHealth; i++)
			{
				game.Wait(0.05f);
				Assert.False(Mathf.Abs(enemy.transform.position.x) < 5.5f && Mathf.Abs(enemy.transform.position.z - 8) < 1, "walked through the wall");
				closest = Mathf.Min(closest, Vector3.Distance(enemy.transform.position, TestGame.Player.transform.position));
			}
			Assert.True(closest < 2);
			Assert.True(player.currentHealth < player.maxHealth);
		}
	}

	[Fact]
	public void ADeathIsCountedFreesItsWaveThreatPaysGoldAndChargesOverclock()
	{
		using (TestGame game = TestGame.Arena())
		{
			WaveController waves = TestGame.Waves;
			GameObject enemy = TestGame.Enemy(new Vector3(0, 0, -20));
			Enemy body = enemy.GetComponent<Enemy>();
			body.partOfWave = 0;
			waves.waves[0].onScreenThreat += body.threatLevel;
			int threat = waves.waves[0].onScreenThreat, kills = waves.totalKills, gold = TestGame.Player.gold;
			Globals.dickBox.currentMultiplier = 3;
			enemy.GetComponent<Health>().TakeDamage(100);
			enemy.GetComponent<Health>().TakeDamage(100);
			Assert.Equal(kills + 1, waves.totalKills);
			Assert.Equal(threat - body.threatLevel, waves.waves[0].onScreenThreat);
			Assert.DoesNotContain(enemy, waves.enemyList);
			Assert.Equal(1, TestGame.Player.overclockCharge);
			Assert.Equal(gold + body.goldValue * 3, TestGame.Player.gold);
			game.Wait(1.1f);
			Assert.True(enemy == null);
		}
	}
}
