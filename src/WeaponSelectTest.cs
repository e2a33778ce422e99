/*
 * Keeps private copies of the primary and secondary weapon choices and updates them in Update
 * whenever either public value changes.
 */
using UnityEngine;

public class WeaponSelectTest : MonoBehaviour {

	public Weapons primaryWeapon;
	public Weapons secondaryWeapon;
	public Characters sessionPlayerType;
	public int bankGold;
	public int level;
	public int speed;
	public int attackStrength;

	Weapons cur1st;
	Weapons cur2nd;

	void Start () {

		cur1st = primaryWeapon;
		cur2nd = secondaryWeapon;

	}
	
	void Update () {
	
		if(cur1st != primaryWeapon || cur2nd != secondaryWeapon){

			cur1st = primaryWeapon;
			cur2nd = secondaryWeapon;

		}

	}
}
