using UnityEngine;

[System.Serializable]
public class CharacterStats {
	public Characters 			name;			// Enum stat class name
	public string 				displayName;	// Shown on character panel slideshow
	public string 				description;	// Short one line descriptor of character
	public string  				labelSpriteName;// Sprite name of character name
	public int 					attackRank;		// Attack rank out of 5
	public int 					defenseRank;	// Defense rank out of 5
	public int 					overclockRank;	// Overclock/ability rank out of 5
	public int 					AOERank;		// Amount of AOE rank out of 5
	public float 				speed;			// Movement speed of character, essentially a multipler to 2
	public float[] 				attackValues;	// Character attack coef
	public float[] 				healthValues;	// Character health coef
}
