/*
 * Checks enemy behaviour: a melee enemy pathing around an arena wall to reach and hurt the player,
 * PathfindingManager picking the cheapest route on a hand-built graph, and a death updating the
 * wave's threat, kill count, gold and overclock charge.
 */
using System.Collections.Generic;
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
			// Polls every 0.05 s for up to 10 s until the player loses health, failing if the
			// enemy enters the wall's band of |x| < 5.5 around z = 8.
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

	// S to A is short but A to C long; B, found second, is the short way on to C and E. F offers E
	// at a length between the old way through C and the true one.
	[Fact]
	public void APathTakesTheShortestWayEvenWhenAShorterWayToANodeIsFoundLate()
	{
		using (TestGame game = new TestGame())
		{
			PathfindingManager manager = new GameObject("Nodes").AddComponent<PathfindingManager>();
			manager.nodeMesh = new List<PathfindingNode>();
			foreach (string name in new[] { "S", "A", "B", "C", "D", "F", "E" })
			{
				PathfindingNode node = new GameObject(name).AddComponent<PathfindingNode>();
				// Positions put S at x 0 and E at x 60, the points passed to FindPath; the link
				// lengths below, not these positions, are the edge costs.
				node.transform.position = new Vector3(manager.nodeMesh.Count * 10, 0, 0);
				node.connectedNodes = new List<PathfindingNode>();
				node.distToNodes = new List<float>();
				manager.nodeMesh.Add(node);
			}
			manager.numNodes = manager.nodeMesh.Count;
			// Adds to the from node's lists only, so every link is one-way.
			System.Action<int, int, float> link = (from, to, length) =>
			{
				manager.nodeMesh[from].connectedNodes.Add(manager.nodeMesh[to]);
				manager.nodeMesh[from].distToNodes.Add(length);
				manager.nodeMesh[from].numConnections++;
			};
			// S-A-C-D-E costs 13, S-B-F-E 12 and S-B-C-D-E 4, so only the last passes.
			link(0, 1, 1); link(0, 2, 1); link(1, 3, 10); link(2, 3, 1); link(2, 5, 1); link(3, 4, 1); link(4, 6, 1); link(5, 6, 10);
			List<PathfindingNode> path = manager.FindPath(Vector3.zero, new Vector3(60, 0, 0));
			Assert.Equal("SBCDE", string.Concat(path.ConvertAll(n => n.name)));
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
			// With multiplier 3 the kill pays three times goldValue; the second hit on the dead
			// enemy must not count another kill or free its threat twice.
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
