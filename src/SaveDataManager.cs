/*
 * Keeps the game's progress in one static SaveData shared by all scripts and stores it as JSON
 * under a single PlayerPrefs key. SetDefaults must run before LoadData, because whenever nothing
 * is saved LoadData falls back to the character and weapon lists that SetDefaults builds from
 * prefab stats. SaveData writes the current state back and can be called from anywhere.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class SaveDataManager : MonoBehaviour 
{
	// A full list of player prefabs. Will grab default stats from them.
	public List<Player> playerPrefabs;
	
	// A full list of weapon prefabs. Will grab default stats from them.
	public List<Weapon> weaponPrefabs;
	
	// A full list of level stats. One list per level with three entries each.
	public List<LevelStats> defaultLevels;

	// A full list of hack bools. Entries are bools.
	public List<HackStats> defaultHacks;
	
	// Default gameplay stats.
	public SessionStats defaultSession;
	
	// Default game settings.
	public GameStats defaultSettings;
	
	// A reference to the save data down this file.
	public static SaveData saveData;
	
	// All of the default lists correspond to objects in this file as they go forward.
	private List<CharacterStats> defaultCharacters;
	private List<WeaponStats> defaultWeapons;

	public static void SaveData()
	{
		// The whole object goes into one string, so every save rewrites all progress.
		PlayerPrefs.SetString("SavedProgress", JsonConvert.SerializeObject(saveData, Formatting.None, new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.All}));
	}
	
	public void LoadData()
	{
		string dataJSON = PlayerPrefs.GetString("SavedProgress");
		
		// An empty or absent key counts as a first run and takes the defaults.
		if (!string.IsNullOrEmpty(dataJSON))
		{
			// Only the deserialized object is used, and the lists built by SetDefaults go unused
			// on this path.
			saveData = JsonConvert.DeserializeObject<SaveData>(dataJSON, new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.None});
			Debug.Log("DATA LOADED FROM PLAYERPREFS");
		}

		else
		{
			// Assign a new SaveData object to the reference.
			saveData = new SaveData();
			
			// The default stats that the player should start with.
			saveData.characters = defaultCharacters;
			saveData.weapons = defaultWeapons;
			// The other four defaults come straight from inspector fields on this component, not
			// from prefabs.
			saveData.levels = defaultLevels;
			saveData.hacks = defaultHacks;
			saveData.session = defaultSession;
			saveData.settings = defaultSettings;
			Debug.Log("DATA LOADED FROM DEFAULT CONFIG");
		}
		
	}
	
	// This method is designed to gather up all of the default data from the other prefabs and structs.
	public void SetDefaults()
	{
		// Make the lists.
		defaultCharacters = new List<CharacterStats>();
		defaultWeapons = new List<WeaponStats>();
		
		// Grab the default character stats from the primary game prefabs.
		for (int i = 0; i < playerPrefabs.Count; i++)
		{
			defaultCharacters.Add(playerPrefabs[i].stats);
		}
		
		// Grab the default weapon stats from the primary game prefabs.
		for (int i = 0; i < weaponPrefabs.Count; i++)
		{
			defaultWeapons.Add(weaponPrefabs[i].stats);
		}
		
		// Remainder of stats are just entered in the prefab itself independently.
	}
	
	
}
