/*
 * Builds a new default data object on each call: character stats, weapon stats derived from the
 * enum index, the three levels, one flag record per hack, and the starting session and settings.
 * CharacterOrder fixes the order in which LevelScene stores player prefabs.
 */
using System.Collections.Generic;

// The inspector values of the game's prefabs and save defaults. The numbers are invented; their
// shapes are what the scripts read (six ranks of character values, five of weapon values).
public static class GameData
{
	/// <summary>
	/// LevelScene fills DickBox.playerPrefabs in this order and looks characters up by their index
	/// here, so reordering this array changes which prefab a lookup returns.
	/// </summary>
	public static readonly Characters[] CharacterOrder = { Characters.UltraCircuit, Characters.Dozer, Characters.Bolts, Characters.TripleA };

	public static CharacterStats Character(Characters c)
	{
		// The label sprite name is "char_" plus the enum name, for example "char_Dozer".
		CharacterStats s = new CharacterStats { name = c, displayName = c.ToString(), labelSpriteName = "char_" + c };
		switch (c)
		{
			case Characters.UltraCircuit:
				s.description = "A wizard of the wires who chains lightning between foes.";
				s.speed = 6;
				break;
			case Characters.Dozer:
				s.description = "A walking tank who shrugs off blows.";
				s.speed = 5;
				break;
			case Characters.Bolts:
				s.description = "A quick rogue who turns enemies against each other.";
				s.speed = 8;
				break;
			// The default branch covers TripleA and any other value.
			default:
				s.description = "A priest whose god ray heals and shields.";
				s.speed = 7;
				break;
		}
		// Both arrays are symmetric around zero and are the same for every character.
		s.attackValues = new float[] { -0.5f, -0.3f, -0.1f, 0.1f, 0.3f, 0.5f };
		s.healthValues = new float[] { -2, -1.2f, -0.4f, 0.4f, 1.2f, 2 };
		return s;
	}

	public static WeaponStats Weapon(Weapons w)
	{
		// Only the two starter weapons begin unlocked, at rank 1. All others start locked at rank
		// 0.
		bool starter = w == Weapons.LongSword || w == Weapons.JavelinBow;
		// Attack ranks start at 2 plus index mod 3; index 4 gives 3, 4, 5, 6, 7. The first upgrade
		// price at index 4 is 1000 + 1000 = 2000, and the last rank costs 0.
		int index = (int)w;
		return new WeaponStats
		{
			name = w,
			displayName = w.ToString(),
			description = "The " + w + ", a weapon of the knights.",
			unlocked = starter,
			upgradeRank = starter ? 1 : 0,
			attackValues = new float[] { 2 + index % 3, 3 + index % 3, 4 + index % 3, 5 + index % 3, 6 + index % 3 },
			speedValues = new float[] { 0.8f, 1, 1.2f, 1.4f, 1.6f },
			upgradePrices = new int[] { 1000 + 250 * index, 2000, 4000, 8000, 0 }
		};
	}

	public static bool IsRanged(Weapons w)
	{
		return w == Weapons.JavelinBow || w == Weapons.Americannon || w == Weapons.HandCatapult || w == Weapons.MagicWand || w == Weapons.FlabbyBass;
	}

	public static List<LevelStats> Levels()
	{
		// Only Courtyard starts unlocked. global:: is needed because this method's own name,
		// Levels, hides the enum inside the class.
		return new List<LevelStats>
		{
			new LevelStats { name = global::Levels.Courtyard, sceneName = "CourtyardRedux", spritePrefix = "Courtyard", unlocked = true },
			new LevelStats { name = global::Levels.Mountain, sceneName = "MountainRedux", spritePrefix = "Mountain" },
			new LevelStats { name = global::Levels.Falls, sceneName = "FallsRedux", spritePrefix = "Falls" }
		};
	}

	public static readonly Hacks[] AestheticHacks = { Hacks.BigHeads, Hacks.CatMode };

	// Pairs of hacks that cannot be on together.
	public static readonly Hacks[][] IncompatibleHacks = { new[] { Hacks.SuperSpeed, Hacks.SuperSlow }, new[] { Hacks.BigHeads, Hacks.GulliverMode } };

	public static List<HackStats> HackDefaults()
	{
		List<HackStats> list = new List<HackStats>();
		// Adds one entry per enum value, in Enum.GetValues order. Only the values listed in
		// AestheticHacks are marked aestheticsOnly.
		foreach (Hacks h in System.Enum.GetValues(typeof(Hacks)))
			list.Add(new HackStats { hack = h, aestheticsOnly = System.Array.IndexOf(AestheticHacks, h) >= 0 });
		return list;
	}

	public static SessionStats Session()
	{
		// The starting loadout uses the two starter weapons, a multiplier of 1 and 3 lives.
		return new SessionStats { selectedCharacter = Characters.UltraCircuit, primaryWeapon = Weapons.LongSword, secondaryWeapon = Weapons.JavelinBow, multiplier = 1, lives = 3 };
	}

	public static GameStats Settings()
	{
		return new GameStats { soundEnabled = true, startingLevel = global::Levels.Courtyard };
	}
}
