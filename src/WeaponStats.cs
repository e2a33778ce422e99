using UnityEngine;

[System.Serializable]
public class WeaponStats {
	public Weapons 				name;			// Enum of weapon name
	public string 				displayName;	// Shown on weapon panel slideshow
	public string 				description;	// Short one line descriptor of weapon
	public bool 				unlocked;		// Has weapon been unlocked/bought?
	public int 					upgradeRank;	// Once unlocked, check number of upgrades
	public float[] 				attackValues;	// Attack value multiples for upgradeRank 0-3
	public float[] 				speedValues;	// Fire rate value multiples for upgradeRank 0-3
	public int[] 				upgradePrices;	// Price values to unlock weapon or upgrade a rank
}
