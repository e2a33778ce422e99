using UnityEngine;

[System.Serializable]
public class LevelStats {
	public Levels name;			// Enum stat class name
	public string sceneName;	// Level to load
	public string spritePrefix;	// Prefix of sprite name so we can do ["spritePrefx"]_Unlocked/Locked
	public bool unlocked;
}
