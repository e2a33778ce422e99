/*
 * Stores a weapon's rank with attack power and speed taken from per-rank tables; setLevel fills
 * them and getData packs level, power, speed and a 1/0 special flag set only at rank 3.
 */
using UnityEngine;

public class WeaponData : MonoBehaviour {
	
	public int[] attackPowerValues;
	public int[] attackSpeedValues;
	public int level = -1;
	
	private int attackPower;
	private int attackSpeed;
	private bool special;
	
	public void setLevel (int i) {
		if (i == -1) { // runs to determine data for weapons of no rank
			level = i;
			attackPower = attackPowerValues[0];
			attackSpeed = attackSpeedValues[0];
			special = false;
		} else {
			// Ranks index the tables directly, so rank -1 reads entry 0, as rank 0 does.
			attackPower = attackPowerValues[i];
			attackSpeed = attackSpeedValues[i];
			level = i;
			
			if (level == 3) {
				special = true;
			} else {
				special = false;
			}
		}
	}
	
	public int[] getData () {
		int[] data = new int[4];
		data[0] = level;
		data[1] = attackPower;
		data[2] = attackSpeed;
		if (special) data[3] = 1;
		else data[3] = 0;
		return data;
	}
}
