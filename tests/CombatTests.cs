/*
 * Drives the game through TestGame arenas to check waves, enemy kinds, the knight, pickups,
 * overclocks and hacks. Each test opens an arena in a using block, so it is disposed before the
 * next one opens. Game time moves only through game.Wait, and results are read back from the wave
 * controller, the player, Globals.dickBox and the save data. Enemies come from the first wave's
 * prefabs or from TestGame.Enemy, and many tests turn off their EnemyAI so they stay where they
 * were placed. Waits are either fixed spans or loops with a step limit, so a behaviour that never
 * happens ends in a failed assert rather than a hang.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Read from TestGame on each use rather than kept in a field.
	/// </summary>
	static WaveController Waves { get { return TestGame.Waves; } }

	/// <summary>
	/// Looks up a prefab by exact name among the first wave's enemyPrefabs; gives null when no name
	/// matches.
	/// </summary>
	static GameObject Kind(string name)
	{
		return System.Array.Find(Waves.waves[0].enemyPrefabs, p => p.name == name);
	}

	/// <summary>
	/// Places a clone at the spot with no rotation and adds it to Waves.enemyList by hand.
	/// </summary>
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
			// At most 400 steps of 0.1 s, 40 s of game time, stopping once the controller leaves
			// wave 0; if it never does, the asserts after the loop fail.
			for (int i = 0; i < 400 && Waves.currentWave == 0; i++)
			{
				game.Wait(0.1f);
				Assert.True(first.onScreenThreat <= first.maxOnScreenThreat);
				// ToArray takes a snapshot, so kills inside the loop do not change the collection
				// being walked.
				foreach (GameObject enemy in Waves.enemyList.ToArray())
				{
					Assert.Equal("AxeGnome(Clone)", enemy.name);
					// Each enemy must stand within 1 unit of a spawn point outside the view; if
					// none is that close, Find gives null and reading isInFrustum throws.
					EnemySpawnPoint at = System.Array.Find(points, p => Vector3.Distance(p.transform.position, enemy.transform.position) < 1);
					Assert.False(at.isInFrustum);
					// Each enemy is killed as soon as it is seen, so the wave can run out.
					enemy.GetComponent<Health>().TakeDamage(100);
				}
				// At step 60, 6 s in, some TextMesh must show text starting with Wave.
				if (i == 60)
					Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text.StartsWith("Wave"));
			}
			Assert.Equal(1, Waves.currentWave);
			// After the first wave the kill total must equal that wave's totalWaveThreat.
			Assert.Equal(first.totalWaveThreat, Waves.totalKills);
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Assert.Equal(100, TestGame.Player.bonusGold);
		}
	}

	[Fact]
	public void J18_WeightsPickEnemiesInProportionAndNeverAZeroWeight()
	{
		// Weights 0, 3 and 1, so of 4000 draws about 3000 should land on key 1, 1000 on key 2 and
		// none on key 0.
		Dictionary<int, int> weights = new Dictionary<int, int> { { 0, 0 }, { 1, 3 }, { 2, 1 } };
		int[] counts = new int[3];
		for (int i = 0; i < 4000; i++)
			counts[WeightedRandomizer.From(weights).TakeOne()]++;
		Assert.Equal(0, counts[0]);
		// The expected ratio is 3; if key 2 were never drawn, the float division would give
		// infinity and fall outside the band.
		Assert.InRange(counts[1] / (float)counts[2], 2.5f, 3.6f);
	}

	[Fact]
	public void J18_LaterWaveSetsTakeTheSecondPlayThroughWithMoreThreatUpToTheCeiling()
	{
		using (TestGame game = TestGame.Arena())
		{
			Waves.SetCurrentWaveSet(5);
			Assert.Equal(5, Waves.currentWaveSet);
			// Assert.Same requires the second play-through's list itself, not a copy.
			Assert.Same(Waves.playThru2Waves[0].waves, Waves.waves);
			Assert.Equal(2 + 10, Waves.waves[0].totalWaveThreat);
			Assert.Equal(3 + 5, Waves.waves[0].maxOnScreenThreat);
			// At wave set 10 both threats must sit at the controller's caps.
			Waves.SetCurrentWaveSet(10);
			Assert.Equal(Waves.maxEverTotalWaveThreat, Waves.waves[0].totalWaveThreat);
			Assert.Equal(Waves.maxEverOnScreenThreat, Waves.waves[0].maxOnScreenThreat);
		}
	}

	[Fact]
	public void J18_TheLastWaveOfAVillagePaysNoWaveBonusInALaterWaveSet()
	{
		using (TestGame game = TestGame.Arena(false))
		{
			Waves.SetCurrentWaveSet(2);
			// Jumps to the last wave of the set by setting the index to Count - 1.
			Waves.currentWave = Waves.waves.Count - 1;
			Wave last = Waves.waves[Waves.currentWave];
			// At most 60 s, while the wave still has threat to spawn or enemies on screen.
			for (int i = 0; i < 600 && (last.spawnedThreat < last.totalWaveThreat || last.onScreenThreat > 0); i++)
			{
				game.Wait(0.1f);
				foreach (GameObject enemy in Waves.enemyList.ToArray())
					enemy.GetComponent<Health>().TakeDamage(100);
			}
			game.Wait(2.1f);
			Assert.Equal(0, last.onScreenThreat);
			Assert.Equal(0, TestGame.Player.bonusGold);
		}
	}

	[Fact]
	public void J18_TheMultiplierRisesForAWaveWithoutDeathsStopsAtTenAndResetsOnADeath()
	{
		// List.Find gives null if the save lacks this hack, and setting active then throws.
		using (TestGame game = TestGame.Arena(true, save => save.hacks.Find(h => h.hack == Hacks.InstaDeath).active = true))
		{
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Globals.dickBox.currentMultiplier = 10;
			// Starting from 10, a wave with no recorded deaths leaves the multiplier at 10.
			Waves.NextWave();
			Assert.Equal(10, Globals.dickBox.currentMultiplier);
			// One recorded death makes the next NextWave drop the multiplier to 2; the two calls
			// leave currentWave at 2.
			Waves.incrementNumDeathsInWave();
			Waves.NextWave();
			Assert.Equal(2, Globals.dickBox.currentMultiplier);
			Assert.Equal(2, Waves.currentWave);
		}
	}
}

public class EnemyKindTests
{
	static WaveController Waves { get { return TestGame.Waves; } }

	static GameObject Spawn(string kind, Vector3 at)
	{
		GameObject prefab = System.Array.Find(Waves.waves[0].enemyPrefabs, p => p.name == kind);
		GameObject enemy = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
		Waves.enemyList.Add(enemy);
		return enemy;
	}

	[Theory]
	[InlineData("AxeGnome")]
	[InlineData("KamikazeeGnome")]
	[InlineData("Banshee")]
	[InlineData("Wraith")]
	[InlineData("Hell Hound")]
	[InlineData("Troll")]
	[InlineData("Gargoyle")]
	public void J19_EachFighterChasesAndHurtsThePlayerThenDies(string kind)
	{
		using (TestGame game = TestGame.Arena())
		{
			Health player = TestGame.Player.GetComponent<Health>();
			// Max and current health both 1000, so hits show as any drop from 1000 without killing
			// the player.
			player.maxHealth = player.currentHealth = 1000;
			GameObject enemy = Spawn(kind, new Vector3(0, 0, -16));
			float start = 16;
			// Steps of 0.05 s, at most 15 s, until the first hit lands.
			for (int i = 0; i < 300 && player.currentHealth == 1000; i++)
				game.Wait(0.05f);
			Assert.True(player.currentHealth < 1000, kind + " never hurt the player");
			// Unity's == treats a destroyed object as null, so this skips an enemy already gone.
			if (enemy != null)
			{
				// The enemy must have come nearer to the player than 16 units.
				Assert.True(Vector3.Distance(enemy.transform.position, TestGame.Player.transform.position) < start);
				int kills = Waves.totalKills;
				// 1000 damage must add exactly one to totalKills; 3.1 s later the object must be
				// destroyed.
				enemy.GetComponent<Health>().TakeDamage(1000);
				Assert.Equal(kills + 1, Waves.totalKills);
			}
			game.Wait(3.1f);
			Assert.True(enemy == null);
		}
	}

	[Fact]
	public void J19_TheGoblinTeleportsBetweenTheSpotsAndTheSlimeSplitsWhenItDies()
	{
		using (TestGame game = TestGame.Arena())
		{
			GameObject goblin = Spawn("Goblin", new Vector3(5, 0, -5));
			// After 5.1 s the goblin must stand on an object tagged Spots, to within 0.01.
			game.Wait(5.1f);
			GameObject[] spots = GameObject.FindGameObjectsWithTag("Spots");
			Assert.Contains(spots, s => Vector3.Distance(s.transform.position, goblin.transform.position) < 0.01f);
			// Every spot is taken in time, the last one too.
			bool last = false;
			// The comma operator sends Teleport after each check, so 40 positions are sampled, the
			// first before any Teleport; one must equal the last spot exactly.
			for (int i = 0; i < 40; i++, goblin.SendMessage("Teleport"))
				last |= goblin.transform.position == spots[spots.Length - 1].transform.position;
			Assert.True(last);
			GameObject slime = Spawn("Slime", new Vector3(-5, 0, -5));
			game.Wait(0.1f);
			// The slime must be gone 0.1 s after this hit, leaving exactly two SlimeBit clones.
			slime.GetComponent<Health>().TakeDamage(100);
			game.Wait(0.1f);
			Assert.True(slime == null);
			Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType<Enemy>(), e => e.name == "SlimeBit(Clone)").Length);
		}
	}

	[Fact]
	public void J19_FireSpreadsToWhoStandsNearItAndBurnsThem()
	{
		using (TestGame game = TestGame.Arena())
		{
			GameObject troll = Spawn("Troll", new Vector3(12, 0, -8.5f));
			// With its AI off the troll stays put for the 4.1 s; it must lose health and gain a
			// child named Fire.
			troll.GetComponent<EnemyAI>().enabled = false;
			Health health = troll.GetComponent<Health>();
			game.Wait(4.1f);
			Assert.True(health.currentHealth < health.maxHealth);
			Assert.NotNull(troll.transform.Find("Fire"));
		}
	}
}

public class BossAndPickupTests
{
	static WaveController Waves { get { return TestGame.Waves; } }

	[Fact]
	public void J20_TheKnightFightsBlocksShotsAndItsDeathIsRecorded()
	{
		using (TestGame game = TestGame.Arena(true, save => save.session.primaryWeapon = Weapons.JavelinBow))
		{
			Health player = TestGame.Player.GetComponent<Health>();
			player.maxHealth = player.currentHealth = 1000;
			GameObject knight = (GameObject)Object.Instantiate(Waves.knightPrefab, new Vector3(0, 0, -12), Quaternion.identity);
			game.Wait(0.1f);
			Assert.Same(knight, Globals.dickBox.quanolioKnight);
			Health health = knight.GetComponent<Health>();
			// After 0.3 s of right-stick input the knight must be invincible with autoBlock set;
			// it stays unhurt for 1 s and the invincibility ends a second later.
			game.Stick("right", 0, -1, 0.3f);
			Assert.True(health.invincible);
			Assert.True(knight.GetComponent<Animator>().GetBool("autoBlock"));
			game.Wait(1);
			Assert.Equal(health.maxHealth, health.currentHealth);
			game.Wait(1);
			Assert.False(health.invincible);
			for (int i = 0; i < 100 && player.currentHealth == 1000; i++)
				game.Wait(0.1f);
			Assert.True(player.currentHealth < 1000);
			// The kill must mark the knight dead and clear the recorded reference at once; 3.1 s
			// later the object is gone and the player holds one coolant.
			health.TakeDamage(1000);
			Assert.True(Waves.isKnightDead);
			Assert.True(Globals.dickBox.quanolioKnight == null);
			game.Wait(3.1f);
			Assert.True(knight == null);
			Assert.Equal(1, TestGame.Player.coolant);
		}
	}

	/// <summary>
	/// Builds a chest from the spawner's prefab with the chosen kind and radSpawnPos set to 0.
	/// </summary>
	static PlayerPickUp DropRad(PlayerPickUps kind, Vector3 at)
	{
		RADSpawner spawner = Globals.dickBox.radSpawner.GetComponent<RADSpawner>();
		PlayerPickUp rad = ((GameObject)Object.Instantiate(spawner.radPrefab, at, Quaternion.identity)).GetComponent<PlayerPickUp>();
		rad.thisPlayerPickup = kind;
		rad.radSpawnPos = 0;
		return rad;
	}

	[Fact]
	public void J21_TheRadSpawnerDropsAChestEveryTwoMinutesThatTheHudPointsAt()
	{
		using (TestGame game = TestGame.Arena())
		{
			// No chest at 119 s, one by 120.1 s.
			game.Wait(119);
			Assert.Null(Object.FindObjectOfType<PlayerPickUp>());
			game.Wait(1.1f);
			PlayerPickUp rad = Object.FindObjectOfType<PlayerPickUp>();
			Assert.NotNull(rad);
			Assert.Same(rad.gameObject, Object.FindObjectOfType<RADIndicator>().goTarget);
			// The chest must lie within 3.5 units of one of the spawner's locations.
			Assert.Contains(Globals.dickBox.radSpawner.GetComponent<RADSpawner>().radSpawnLocs, l => Vector3.Distance(l.transform.position, rad.transform.position) < 3.5f);
			// Behind the camera and to its right, the arrow stands on the right of the screen.
			Transform cam = Camera.main.transform;
			// 5 units behind the camera and 8 to its right; one 0.02 s step later the indicator's
			// local x must be positive.
			rad.transform.position = cam.position - cam.forward * 5 + cam.right * 8;
			game.Wait(0.02f);
			Assert.True(Object.FindObjectOfType<RADIndicator>().transform.localPosition.x > 0);
		}
	}

	[Fact]
	public void J21_ChestsHealSpeedUpShieldAndNuke()
	{
		using (TestGame game = TestGame.Arena())
		{
			Player player = TestGame.Player;
			Health health = player.GetComponent<Health>();
			// From health 1, a pack at the player's feet must fill health and vanish within 0.7 s.
			health.currentHealth = 1;
			DropRad(PlayerPickUps.HealthPack, player.transform.position);
			game.Wait(0.7f);
			Assert.Equal(health.maxHealth, health.currentHealth);
			Assert.Null(Object.FindObjectOfType<PlayerPickUp>());

			// The boost must raise speed and add a SpeedBoost child; 10 s later speed must equal
			// the stored value exactly.
			float speed = player.speed;
			DropRad(PlayerPickUps.SpeedBoost, player.transform.position);
			game.Wait(0.7f);
			Assert.True(player.speed > speed);
			Assert.NotNull(player.GetComponentInChildren<SpeedBoost>());
			game.Wait(10);
			Assert.Equal(speed, player.speed);

			GameObject near = TestGame.Enemy(new Vector3(2, 0, 0));
			near.GetComponent<EnemyAI>().enabled = false;
			DropRad(PlayerPickUps.ElectricalField, player.transform.position);
			game.Wait(1.5f);
			Assert.NotNull(player.GetComponentInChildren<ElectricalField>());
			// After 1.5 s in the field the enemy 2 units away is either destroyed or below 6
			// health.
			Assert.True(near == null || near.GetComponent<Health>().currentHealth < 6);

			// The nuke lands about 7.07 units from this enemy, the square root of 5² + 5², which
			// must be destroyed within 8 s.
			GameObject far = TestGame.Enemy(new Vector3(15, 0, 15));
			far.GetComponent<EnemyAI>().enabled = false;
			DropRad(PlayerPickUps.Nuke, new Vector3(10, 0, 10));
			game.Wait(8);
			Assert.True(far == null);
		}
	}

	[Fact]
	public void J21_EnemiesDropGoldAndCoolant()
	{
		using (TestGame game = TestGame.Arena())
		{
			GameObject enemy = TestGame.Enemy(new Vector3(0, 0, -10));
			enemy.GetComponent<Enemy>().coolantDropChance = 1;
			int gold = TestGame.Player.gold;
			enemy.GetComponent<Health>().TakeDamage(100);
			// Checked with no wait, so the gold is added during the TakeDamage call.
			Assert.Equal(gold + enemy.GetComponent<Enemy>().goldValue, TestGame.Player.gold);
			Assert.NotNull(Object.FindObjectOfType<CoolantDrop>());
			game.Wait(0.1f);
			// Within 0.1 s the coolant counts for the player, the saved session and the
			// controller's flag.
			Assert.Equal(1, TestGame.Player.coolant);
			Assert.Equal(1, SaveDataManager.saveData.session.coolant);
			Assert.True(Waves.coolantPickedUp);
		}
	}
}

public class OverclockTests
{
	static TestGame As(Characters c)
	{
		return TestGame.Arena(true, save => save.session.selectedCharacter = c);
	}

	/// <summary>
	/// An enemy whose AI is off, so it stays where placed.
	/// </summary>
	static GameObject Still(Vector3 at)
	{
		GameObject enemy = TestGame.Enemy(at);
		enemy.GetComponent<EnemyAI>().enabled = false;
		return enemy;
	}

	[Fact]
	public void J22_KillsChargeTheMeterAndAFullMeterActivatesWithTheButton()
	{
		using (TestGame game = As(Characters.Dozer))
		{
			Player player = TestGame.Player;
			// Enemies at x = 20 + i, one unit apart, each killed at once, until overclockMaxAmt
			// kills fill the meter.
			for (int i = 0; i < player.overclockMaxAmt; i++)
				Still(new Vector3(20 + i, 0, 20)).GetComponent<Health>().TakeDamage(100);
			Assert.Equal(player.overclockMaxAmt, player.overclockCharge);
			game.Wait(0.1f);
			// A full meter plays the ready effect; tapping X turns the overclock on with the start
			// sound, and 0.8 s later the loop sound plays.
			Assert.True(player.overclockReady.particleSystem.isPlaying);
			Input.Tap("X");
			game.Wait(0.1f);
			Assert.True(player.overclockScript.isEnabled);
			Assert.True(Globals.dickBox.soundManager.ocStartSource.audio.isPlaying);
			game.Wait(0.8f);
			Assert.True(Globals.dickBox.soundManager.ocLoopSource.audio.isPlaying);
		}
	}

	[Fact]
	public void J22_TheTanksArmsHurtWhatTheyTouchWhileItIsInvincible()
	{
		using (TestGame game = As(Characters.Dozer))
		{
			Player player = TestGame.Player;
			Health enemy = Still(new Vector3(0, 0, 1.5f)).GetComponent<Health>();
			// Activate is called directly, with no charge; an enemy 1.5 units off must be hurt
			// within 0.5 s, and both effects end by 5.5 s.
			player.overclockScript.Activate();
			game.Wait(0.5f);
			Assert.True(player.GetComponent<Health>().invincible);
			Assert.True(enemy.currentHealth < enemy.maxHealth);
			game.Wait(5);
			Assert.False(player.overclockScript.isEnabled);
			Assert.False(player.GetComponent<Health>().invincible);
		}
	}

	[Fact]
	public void J22_ChainLightningShocksTheEnemiesInRange()
	{
		using (TestGame game = As(Characters.UltraCircuit))
		{
			Health near = Still(new Vector3(3, 0, 0)).GetComponent<Health>();
			Health far = Still(new Vector3(0, 0, -25)).GetComponent<Health>();
			// Beyond the reach of rank 0, the player's rank.
			Health beyond = Still(new Vector3(-10, 0, 0)).GetComponent<Health>();
			TestGame.Player.overclockScript.Activate();
			game.Wait(1.5f);
			// After 1.5 s only the enemy 3 units away carries ChainLightningDoT and is hurt; those
			// at 25 and 10 are untouched, and invincibility ends within 8.5 s of activation.
			Assert.NotNull(near.GetComponentInChildren<ChainLightningDoT>());
			Assert.True(near.currentHealth < near.maxHealth);
			Assert.Equal(far.maxHealth, far.currentHealth);
			Assert.Equal(beyond.maxHealth, beyond.currentHealth);
			Assert.True(TestGame.Player.GetComponent<Health>().invincible);
			game.Wait(7);
			Assert.False(TestGame.Player.GetComponent<Health>().invincible);
		}
	}

	[Fact]
	public void J22_ThePriestsGodRayLiftsEnemiesAndHealsAndShieldsHer()
	{
		using (TestGame game = As(Characters.TripleA))
		{
			Player player = TestGame.Player;
			game.Wait(0.2f);
			player.overclockScript.level = 5;
			GameObject enemy = Still(new Vector3(3, 0, 0));
			player.overclockScript.Activate();
			game.Wait(0.2f);
			// Within 0.2 s the enemy 3 units away carries PriestCollideandDie and the player is
			// shielded; 10 s later the enemy is gone and the overclock off.
			Assert.NotNull(enemy.GetComponent<PriestCollideandDie>());
			Assert.NotNull(player.GetComponentInChildren<ElectricalField>());
			Assert.True(player.GetComponent<Health>().invincible);
			game.Wait(10);
			Assert.True(enemy == null);
			Assert.False(player.overclockScript.isEnabled);
		}
	}

	[Fact]
	public void J22_ThePriestRegainsHealthAgainOnALaterActivation()
	{
		using (TestGame game = As(Characters.TripleA))
		{
			Player player = TestGame.Player;
			Health health = player.GetComponent<Health>();
			game.Wait(0.2f);
			player.overclockScript.level = 2;
			// Two rounds, each from health 1 with a fresh enemy, check that the heal comes again
			// on the second activation.
			for (int round = 0; round < 2; round++)
			{
				health.currentHealth = 1;
				Still(new Vector3(3, 0, 0));
				player.overclockScript.Activate();
				game.Wait(9.5f);
				// Expects 1 plus a third of maxHealth, to 3 decimal places; with a maxHealth of 90
				// that is 31.
				Assert.Equal(1 + health.maxHealth / 3, health.currentHealth, 3);
			}
		}
	}

	[Fact]
	public void J22_AChipWithNoOneElseToTurnOnOrNoTargetLeftLetsGo()
	{
		using (TestGame game = As(Characters.Bolts))
		{
			GameObject alone = Still(new Vector3(0, 0, 4));
			DamageBox weapon = alone.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>();
			float power = weapon.damagePower;
			TestGame.Player.overclockScript.Activate();
			game.Wait(2.5f);
			// With one enemy, after 2.5 s no chip remains and its weapon still hits the Player
			// layer at unchanged power.
			Assert.Empty(Object.FindObjectsOfType<MindControlChip>());
			Assert.Equal("Player", weapon.layers[0]);
			Assert.Equal(power, weapon.damagePower);

			alone.GetComponent<Health>().TakeDamage(100);
			// Second case: once the lone enemy dies, a new one 12 units off gets a chip within
			// 1.55 s, and the chip is gone within 1 s of the target's destruction, with no engine
			// errors.
			GameObject target = Still(new Vector3(0, 0, 12));
			TestGame.Player.overclockScript.Activate();
			game.Wait(1.55f);
			Assert.NotEmpty(Object.FindObjectsOfType<MindControlChip>());
			Object.Destroy(target);
			game.Wait(1);
			Assert.Empty(Object.FindObjectsOfType<MindControlChip>());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void J22_TheRoguesChipTurnsAnEnemyOnTheOthers()
	{
		using (TestGame game = As(Characters.Bolts))
		{
			GameObject victim = Still(new Vector3(0, 0, 4));
			GameObject other = Still(new Vector3(2, 0, 8));
			TestGame.Player.overclockScript.Activate();
			game.Wait(2.5f);
			// After 2.5 s the victim carries the chip, each enemy targets the other, and the
			// victim's weapon hits the Enemy layer first.
			Assert.NotNull(victim.GetComponentInChildren<MindControlChip>());
			Assert.Same(other, victim.GetComponent<EnemyAI>().target);
			Assert.Same(victim, other.GetComponent<EnemyAI>().target);
			Assert.Equal("Enemy", victim.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().layers[0]);
		}
	}
}

public class HackTests
{
	/// <summary>
	/// A hack missing from the save makes Find give null and the assignment throw.
	/// </summary>
	static TestGame With(params Hacks[] hacks)
	{
		return TestGame.Arena(false, save =>
		{
			foreach (Hacks h in hacks)
				save.hacks.Find(x => x.hack == h).active = true;
		});
	}

	[Fact]
	public void J26_EachHackChangesTheRunAndTheRealOnesRaiseTheMultiplier()
	{
		using (TestGame game = With(Hacks.BuffedEnemies, Hacks.InstaDeath, Hacks.SuperSpeed, Hacks.BigHeads, Hacks.CatMode))
		{
			// These five hacks give a multiplier of 4, double time speed, big heads at scale 2 and
			// an active cat object.
			Assert.Equal(1 + 3, Globals.dickBox.currentMultiplier);
			Assert.Equal(2, Time.timeScale);
			Assert.Equal(Vector3.one * 2, GameObject.FindWithTag("BigHeadJoint").transform.localScale);
			Assert.True(TestGame.Player.catObject.activeSelf);
			for (int i = 0; i < 100 && TestGame.Waves.enemyList.Count == 0; i++)
				game.Wait(0.1f);
			GameObject enemy = TestGame.Waves.enemyList[0];
			// Waits up to 10 s for the first enemy, then expects 12 health, 2 damage and the
			// CatEnemy1 texture.
			Assert.Equal(12, enemy.GetComponent<Health>().maxHealth);
			Assert.Equal(2, enemy.GetComponent<Enemy>().weaponObject.GetComponent<DamageBox>().damagePower);
			Assert.Equal("CatEnemy1", enemy.GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture.name);
		}
		// Opened only after the first arena is disposed; with three other hacks the multiplier is
		// again 4, time runs at half speed, the Gold label is off and enemies are half scale.
		using (TestGame game = With(Hacks.NoHUD, Hacks.SuperSlow, Hacks.GulliverMode))
		{
			Assert.Equal(1 + 3, Globals.dickBox.currentMultiplier);
			Assert.Equal(0.5f, Time.timeScale);
			Assert.False(TestGame.Find<UILabel>("Gold").enabled);
			for (int i = 0; i < 100 && TestGame.Waves.enemyList.Count == 0; i++)
				game.Wait(0.1f);
			Assert.Equal(Vector3.one * 0.5f, TestGame.Waves.enemyList[0].transform.localScale);
		}
	}
}
