/*
 * Keeps the game's saved progress in PlayerPrefs and turns stored upgrade indices into stat
 * values. On Awake it writes a full set of default keys once, guarded by a marker key, so later
 * reads find every key present. retrieveCharacter and retrieveWeapon read an index from a
 * "name_stat" key and use it to look up a value in the inspector-assigned characters or weapons
 * arrays. A stored index must therefore stay inside the bounds of the matching value array.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public CharacterData[] characters;
	public Weapon[] weapons;
	public bool loggedInGameCenter = false;
    public GameObject gpc;
    public GameObject gpm;
    public GameObject iosNative;
	// Use this for initialization
	void Awake () {
		
		Debug.Log("Data Manager Awakens");
		// GetInt returns 0 for a missing key, so a fresh install reads 0 here and runs
		// setDefaults, which sets the marker to 1.
		if(PlayerPrefs.GetInt("initalizedPlayerPrefs") == 0){
			setDefaults();
		}
	}

    /// <summary>
    /// Returns attack, defense, overclock and AOE in that order. An unknown name leaves all four at
    /// 0, and if two entries share a name the last match wins.
    /// </summary>
    public int[] retrieveCharacter(string characterName){
		int[] stats = new int[4];
		foreach(CharacterData data in characters){
			if(characterName == data.characterName){
				stats[0] = data.attackStrengthValues[PlayerPrefs.GetInt(characterName + "_attackStrength")];
				stats[1] = data.defenseScoreValues[PlayerPrefs.GetInt(characterName + "_defenseScore")];
				stats[2] = data.overClockValues[PlayerPrefs.GetInt(characterName + "_overClock")];
				stats[3] = data.AOEValues[PlayerPrefs.GetInt(characterName + "_AOE")];
			}
		}
		return stats;
	}

	public int[] retrieveWeapon(string weaponName){
		int[] stats = new int[3];

		// A stored level of -1 is looked up as index 0 below, but stats[0] keeps the -1 so callers
		// can still tell that state apart from level 0.
		stats[0] = PlayerPrefs.GetInt(weaponName + "_level");
		

		foreach(Weapon data in weapons){
			if(weaponName == data.stats.name.ToString()){
				if(stats[0] == -1){
					stats[1] = (int)data.stats.attackValues[0];
					// Speed is scaled by 10 before truncation to int, e.g. a speed of 1.25 becomes
					// 12.
					stats[2] = (int)(data.stats.speedValues[0] * 10f);
				}
				else{
			   		stats[1] = (int)data.stats.attackValues[stats[0]];
			   		stats[2] = (int)(data.stats.speedValues[stats[0]] * 10f);
				}
			}

		}

		return stats;

	}

	void setDefaults(){
		PlayerPrefs.SetInt("bankGold", 5000);
		PlayerPrefs.SetInt("coolant", 1);
		PlayerPrefs.SetInt("multiplier", 1);
		PlayerPrefs.SetInt("sessionPlayerType", 1);
		PlayerPrefs.SetInt("primaryWeapon", 0);
		PlayerPrefs.SetInt("secondaryWeapon", 1);
		PlayerPrefs.SetInt("startingLevel", 0);
		PlayerPrefs.SetInt("currentWaveSet", 1);


	//CHARACTER....type_statName
		PlayerPrefs.SetInt("dozer_attackStrength", 0);
		PlayerPrefs.SetInt("dozer_defenseScore", 0);
		PlayerPrefs.SetInt("dozer_overClock", 0);
		PlayerPrefs.SetInt("dozer_AOE", 0);

		PlayerPrefs.SetInt("bolts_attackStrength", 0);
		PlayerPrefs.SetInt("bolts_defenseScore", 0);
		PlayerPrefs.SetInt("bolts_overClock", 0);
		PlayerPrefs.SetInt("bolts_AOE", 0);

		PlayerPrefs.SetInt("ultraCircuit_attackStrength", 0);
		PlayerPrefs.SetInt("ultraCircuit_defenseScore", 0);
		PlayerPrefs.SetInt("ultraCircuit_overClock", 0);
		PlayerPrefs.SetInt("ultraCircuit_AOE", 0);

		PlayerPrefs.SetInt("tripleA_attackStrength", 0);
		PlayerPrefs.SetInt("tripleA_defenseScore", 0);
		PlayerPrefs.SetInt("tripleA_overClock", 0);
		PlayerPrefs.SetInt("tripleA_AOE", 0);
	//WEAPONS ...name_stat
		PlayerPrefs.SetInt("ballAndChain_level", -1);

		PlayerPrefs.SetInt("battleAxe_level", -1);

		PlayerPrefs.SetInt("flabbyBass_level", -1);

		PlayerPrefs.SetInt("handCannon_level", -1);

		PlayerPrefs.SetInt("handCatapult_level", -1);

		// Only these two weapons start at level 0; every other weapon starts at -1.
		PlayerPrefs.SetInt("javelinBow_level", 0);

		PlayerPrefs.SetInt("longSword_level", 0);

		PlayerPrefs.SetInt("magicWand_level", -1);

		PlayerPrefs.SetInt("robotArm_level", -1);
		
		// Written last, so the marker is only set once every default above has been stored.
		PlayerPrefs.SetInt("initalizedPlayerPrefs", 1);
	}
}
