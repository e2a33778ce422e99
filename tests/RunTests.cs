/*
 * Plays through a level: the loading screen resetting the session, the player spawning with the
 * chosen character and weapons, moving and aiming by sticks and touch, melee, ranged, area and
 * spread attacks, and weapon switching. Tests edit the save at the title, enter a level with
 * InLevel or Arena, drive input by sticks, keys, taps and axes, and read positions, health and
 * Time.timeScale.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	static SaveData Save { get { return SaveDataManager.saveData; } }

	[Fact]
	public void J13_TheLoadingScreenResetsTheSessionAndLoadsTheChosenLevelAfterItsMinimumTime()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Save.levels[2].unlocked = true;
			Save.settings.startingLevel = Levels.Falls;
			Save.session.gold = 500;
			Save.session.totalKills = 40;
			// Loading this screen resets the session, gold to 0 and lives to 2, and saves it, so
			// totalKills is 0 in the prefs.
			Application.LoadLevel("LoadingScreen");
			game.Wait(0.1f);
			Assert.Equal(0, Save.session.gold);
			Assert.Equal(2, Save.session.lives);
			Assert.Contains("\"totalKills\":0", PlayerPrefs.GetString("SavedProgress"));
			Assert.Contains(TestGame.Text("Tooltip"), TestGame.Find<LoadLevel>("LoadLevel").tooltips);
			// The bar is full by 2.8 s, yet the level loads only after the minimum time, by 3.1 s.
			game.Wait(2.7f);
			Assert.Equal("LoadingScreen", Application.loadedLevelName);
			Assert.Equal(1, TestGame.Find<UISprite>("LoadingBar").fillAmount);
			game.Wait(0.3f);
			Assert.Equal("FallsRedux", Application.loadedLevelName);
		}
	}

	[Fact]
	public void J14_TheChosenCharacterSpawnsWithItsWeaponsStatsHudAndTheTutorialOnce()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Save.session.selectedCharacter = Characters.Dozer;
			Save.session.primaryWeapon = Weapons.Americannon;
			Save.session.secondaryWeapon = Weapons.LongSword;
			// With these ranks the spawned character has an attack strength of -0.1 and a max
			// health of 12.
			Save.characters[1].attackRank = 2;
			Save.characters[1].defenseRank = 5;
			game.InLevel();
			Player player = TestGame.Player;
			Assert.Equal(Characters.Dozer, player.thisPlayerType);
			Assert.Equal("Americannon(Clone)", player.weaponObject.name);
			Assert.Same(player.rangedWeaponPosition.transform, player.primaryWeapon.transform.parent);
			Assert.False(player.secondaryWeapon.activeSelf);
			Assert.Equal(-0.1f, player.attackStrength, 3);
			Assert.Equal(12, player.GetComponent<Health>().maxHealth);
			Assert.Equal("0000000G", TestGame.Text("Gold"));
			// The tutorial stops time and takes two confirms to close; it doesn't open in the next
			// level, but the help button stops time again and Escape closes it.
			Assert.NotNull(GameObject.Find("Tutorial"));
			Assert.Equal(0, Time.timeScale);
			game.Click("TutorialConfirm");
			game.Click("TutorialConfirm");
			Assert.Null(GameObject.Find("Tutorial"));
			Assert.Equal(1, Time.timeScale);
			game.Wait(0.2f);
			Assert.Equal(Save.session.lives.ToString(), TestGame.Text("Lives"));

			Application.LoadLevel("CourtyardRedux");
			game.Wait(0.1f);
			Assert.Null(GameObject.Find("Tutorial"));
			Assert.Empty(Engine.Errors);

			game.Click("HelpButton");
			Assert.Equal(0, Time.timeScale);
			game.Key(KeyCode.Escape);
			Assert.Null(GameObject.Find("Tutorial"));
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void J15_TheLeftStickMovesTheRightStickAimsLeftHandedSwapsThemAndTouchesDriveThem()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Save.settings.firstTimeControls = false;
			game.InLevel();
			Player player = TestGame.Player;
			// One second on the left stick along x moves the player 4 to 8 units with the camera
			// rig following; the right stick turns the player to face back.
			game.Stick("left", 1, 0, 1);
			Assert.InRange(player.transform.position.x, 4, 8);
			Assert.True(GameObject.Find("CameraRig").transform.position.x > 2);
			game.Stick("right", 0, -1, 0.3f);
			Assert.True(Vector3.Dot(player.transform.forward, Vector3.back) > 0.9f);

			// Left-handed mode swaps the sticks: the right one moves and the left one aims.
			Save.settings.leftHanded = true;
			game.InLevel();
			player = TestGame.Player;
			Assert.True(Save.settings.leftHanded);
			game.Stick("right", 0, 1, 1);
			Assert.InRange(player.transform.position.z, 4, 8);
			game.Stick("left", -1, 0, 0.3f);
			Assert.True(Vector3.Dot(player.transform.forward, Vector3.left) > 0.9f);

			Save.settings.leftHanded = false;
			// On FallsRedux movement follows the camera's forward, checked by the player's
			// position along it.
			game.InLevel("FallsRedux");
			game.Stick("left", 0, 1, 1);
			Assert.True(Vector3.Dot(TestGame.Player.transform.position, Camera.main.transform.forward) > 3);

			// On a phone, a finger on the left stick (its centre at 240, 180) moves the player.
			Application.platform = RuntimePlatform.Android;
			game.InLevel();
			Program.Run("touch 240 180 240 330 1");
			Assert.InRange(TestGame.Player.transform.position.z, 2, 8);
		}
	}

	[Fact]
	public void J16_MeleeRangedAndAoeAttacksHurtEnemiesByWeaponAndCharacterStrength()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Save.settings.firstTimeControls = false;
			game.InLevel();
			Health enemy = TestGame.Enemy(new Vector3(0, 0, 1.5f)).GetComponent<Health>();
			float sword = Save.weapons[(int)Weapons.LongSword].attackValues[1] + TestGame.Player.attackStrength;
			// A short forward push swings the sword at the enemy 1.5 ahead; damage is the weapon's
			// attackValues[1] plus the character's attackStrength, taken from 6 health.
			game.Stick("right", 0, 1, 0.3f);
			Assert.Equal(6 - sword, enemy.currentHealth, 3);

			Health far = TestGame.Enemy(new Vector3(0, 0, -10)).GetComponent<Health>();
			game.Key(KeyCode.Q);
			game.Wait(0.3f);
			Assert.True(TestGame.Player.isUsingRangedWeapon);
			float bow = Save.weapons[(int)Weapons.JavelinBow].attackValues[1] + TestGame.Player.attackStrength;
			game.Stick("right", 0, -1, 0.8f);
			game.Wait(0.4f);
			// Once let go, the bow shoots no more: no javelin is still near the player.
			Assert.DoesNotContain(Object.FindObjectsOfType<Projectile>(), p => Vector3.Distance(p.transform.position, TestGame.Player.transform.position) < 5);
			game.Wait(0.1f);
			// The far enemy takes at least one and at most two javelins.
			Assert.True(far.currentHealth < 6 && far.currentHealth >= 6 - 2 * bow);

			Health near = TestGame.Enemy(new Vector3(3, 0, 0)).GetComponent<Health>();
			// After the 5 s wait, tapping B hits the nearby enemy for 5.
			game.Wait(5);
			float before = near.currentHealth;
			Input.Tap("B");
			game.Wait(1.2f);
			Assert.Equal(before - 5, near.currentHealth, 3);
		}
	}

	[Fact]
	public void J16_CirclingTheRightStickOnAGamepadFiresTheAreaAttack()
	{
		using (TestGame game = TestGame.Arena())
		{
			// Thirty steps of pi/6 make two and a half turns, Y as cosine and X as negative sine,
			// one frame each.
			for (int i = 0; i < 30; i++)
			{
				float angle = i * Mathf.PI / 6;
				Input.SetAxis("JoystickRightY", Mathf.Cos(angle));
				Input.SetAxis("JoystickRightX", -Mathf.Sin(angle));
				Engine.Frame();
			}
			Assert.True(TestGame.Player.GetComponent<Animator>().GetBool("heavyAttacking"));
		}
	}

	[Theory]
	[InlineData(Weapons.Americannon, 10)]
	[InlineData(Weapons.HandCatapult, 15)]
	public void J16_SpreadShotsFlyBesideTheMainShotAndHurtAtRange(Weapons weapon, float angle)
	{
		using (TestGame game = TestGame.Arena(true, save => save.session.primaryWeapon = weapon))
		{
			// Puts the enemy 7 units out, 10 or 15 degrees off forward, so a shot fired straight
			// ahead must reach it with a spread shot.
			Vector3 side = Quaternion.Euler(0, angle, 0) * Vector3.forward * 7;
			Health enemy = TestGame.Enemy(side).GetComponent<Health>();
			game.Stick("right", 0, 1, 0.2f);
			game.Wait(0.5f);
			Assert.True(enemy.currentHealth < 6);
		}
	}

	[Fact]
	public void J17_TheSwitchButtonSwapsTheActiveWeapon()
	{
		using (TestGame game = new TestGame().AtTitle())
		{
			Save.settings.firstTimeControls = false;
			game.InLevel();
			Player player = TestGame.Player;
			Assert.Same(player.primaryWeapon, player.weaponObject);
			// Q switches to the secondary and hides the primary; after a pause, a Y tap switches
			// back.
			game.Key(KeyCode.Q);
			game.Wait(0.3f);
			Assert.Same(player.secondaryWeapon, player.weaponObject);
			Assert.True(player.secondaryWeapon.activeSelf);
			Assert.False(player.primaryWeapon.activeSelf);
			game.Wait(0.3f);
			Input.Tap("Y");
			game.Wait(0.3f);
			Assert.Same(player.primaryWeapon, player.weaponObject);
		}
	}
}
