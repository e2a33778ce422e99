/*
 * Serializable records for saved state: SaveData groups the character, weapon, level and hack
 * lists with the current SessionStats and the settings.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SessionStats {
	public Characters selectedCharacter;
	public Weapons primaryWeapon;
	public Weapons secondaryWeapon;
	public int gold;
	public int coolant;
	public int multiplier;
	public int lives;
	public int currentWave;
	public int totalKills;
}

[System.Serializable]
public class SaveData {
	
	public List<CharacterStats> characters;
	public List<WeaponStats> weapons;
	public List<LevelStats> levels;
	public List<HackStats> hacks;
	public SessionStats session;
	public GameStats settings;
}
