/*
 * Shared click handler for the weapon-select screen's buttons, each choosing its action by its own
 * GameObject name. Weapon buttons store the chosen object and ID in the WeaponSelectMenu and open
 * its inspector; later buttons act on that stored selection to equip it, ask to upgrade it, or
 * close the inspector.
 */
using UnityEngine;

public class WeaponSelectButton : MonoBehaviour {

	public GameObject mainMenu;
	public Vector3 inspectorTargetPosition;
	public GameObject confirmDialogueMenu;
	public menuSound sound;
	public MenuSoundManager soundManager;
	
	WeaponSelectMenu weaponSelect;
	
	public GameObject magicstick;
	public GameObject arm;
	public GameObject battleaxe;
	public GameObject catapult;
	public GameObject flabbybass;
	public GameObject handcannon;
	public GameObject javelinbow;
	public GameObject longsword;
	public GameObject ballchain;
	
	// Use this for initialization
	void Start () {
		weaponSelect = mainMenu.GetComponent<WeaponSelectMenu>();
	}
	
	void OnClick () {
		// The sound plays on every click, even for a name that matches no case and does nothing
		// else.
		soundManager.playSound(sound);
		switch (this.gameObject.name) {
		case "handCatapult":
			weaponSelect.selectedWeapon = catapult;
			// Each weapon has a fixed ID from 0 to 8 stored next to its object; both must change
			// together.
			weaponSelect.selectedWeaponID = 8;
			weaponSelect.openWeaponInspector("Catapult Jr", "A manly man’s weapon despite its petite size", inspectorTargetPosition);
			break;
		case "robotArm":
			weaponSelect.selectedWeapon = arm;
			weaponSelect.selectedWeaponID = 7;
			weaponSelect.openWeaponInspector("A.R.M.", "A.R.M.ed and dangerous. Ha, get it?", inspectorTargetPosition);
			break;
		case "battleAxe":
			weaponSelect.selectedWeapon = battleaxe;
			weaponSelect.selectedWeaponID = 2;
			weaponSelect.openWeaponInspector("Battle Axe", "Perfect for when you need someone to have an Axe-ident!", inspectorTargetPosition);
			break;
		case "flabbyBass":
			weaponSelect.selectedWeapon = flabbybass;
			weaponSelect.selectedWeaponID = 6;
			weaponSelect.openWeaponInspector("Flabby Bass", "Just for the halibut", inspectorTargetPosition);
			break;
		case "handCannon":
			weaponSelect.selectedWeapon = handcannon;
			weaponSelect.selectedWeaponID = 5;
			weaponSelect.openWeaponInspector("The Americannon", "Light fuse, run away!", inspectorTargetPosition);
			break;
		case "magicWand":
			weaponSelect.selectedWeapon = magicstick;
			weaponSelect.selectedWeaponID = 3;
			weaponSelect.openWeaponInspector("Magic Stick", "Get your fairy on!", inspectorTargetPosition);
			break;
		case "javelinBow":
			weaponSelect.selectedWeapon = javelinbow;
			weaponSelect.selectedWeaponID = 1;
			weaponSelect.openWeaponInspector("Javelin Bow", "The crossbow of your dreams equipped with massive extra pointy javelins", inspectorTargetPosition);
			break;
		case "longSword":
			weaponSelect.selectedWeapon = longsword;
			weaponSelect.selectedWeaponID = 0;
			weaponSelect.openWeaponInspector("Once Was A Longsword", "Time to get stabby!", inspectorTargetPosition);
			break;
		case "ballAndChain":
			weaponSelect.selectedWeapon = ballchain;
			weaponSelect.selectedWeaponID = 4;
			weaponSelect.openWeaponInspector("Ye Old Ball & Chain", "Swing it, smash it.", inspectorTargetPosition);
			break;
		case "EquipLabel":
			weaponSelect.openWeaponSelector();
			break;
		case "UpgradeButton":
			// Relies on selectedWeapon having been set by an earlier weapon click.
			int level = weaponSelect.dataManager.retrieveWeapon(weaponSelect.selectedWeapon.name)[0];
			// The check uses the next level's cost, e.g. level 1 compares weaponUpgradeCosts[2]
			// with banked gold, and level 3 opens nothing; gold is not spent here, only the
			// confirm dialogue opens.
			if (level < 3 && weaponSelect.weaponUpgradeCosts[level + 1] <= PlayerPrefs.GetInt("bankGold", 0))
			{
				confirmDialogueMenu.SetActive(true);
			}
			break;
		case "Primary":
			// Slot 0 is the primary weapon, slot 1 the secondary.
			weaponSelect.equipWeapon(0);
			break;
		case "Secondary":
			weaponSelect.equipWeapon(1);
			break;
		case "BlackScreen":
			// Clicking the backdrop undoes inspection: the weapon returns to its stored local
			// position and rotation, both particle effects reappear, its spin stops and the
			// inspector hides.
			weaponSelect.selectedWeapon.transform.localPosition = weaponSelect.selectedWeaponOrigPos;
			weaponSelect.selectedWeapon.transform.localRotation = weaponSelect.selectedWeaponOrigRot;
			weaponSelect.primaryWeaponParticles.gameObject.SetActive(true);
			weaponSelect.secondaryWeaponParticles.gameObject.SetActive(true);
			weaponSelect.selectedWeapon.GetComponent<Rotate>().enabled = false;
			weaponSelect.weaponInspector.SetActive(false);
			break;
		}
	}
}
