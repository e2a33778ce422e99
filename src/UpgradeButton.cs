using UnityEngine;

public class UpgradeButton : MonoBehaviour {
	
	public GameObject characterSelectMenu;
	public GameObject skillBarManager;
	public GameObject confirmDialogueMenu;
	public string character;
	public menuSound sound;
	public MenuSoundManager soundManager;
	
	CharacterSelectMenu charSelect;
	SkillBarManager skillManager;
	
	bool upgradeAble = true;
	
	
	// Use this for initialization
	void Start () {
		charSelect = characterSelectMenu.GetComponent<CharacterSelectMenu>();
		skillManager = skillBarManager.GetComponent<SkillBarManager>();
	}
	
	void OnClick () {
		soundManager.playSound(sound);
		if(skillManager.name == "OverclockBar") { // To determine whether the upgrade is for OC or other
			if (charSelect.coolantUpgradeCosts[skillManager.identifySelf(character)[0]] <= PlayerPrefs.GetInt("bankGold", 0)) { // to determine whether the player can afford the upgrade
				confirmDialogueMenu.GetComponent<ConfirmDialogue>().coolant = true; // the dialogue box needs to know it is for coolant
			} else return; // else dont allow the player to upgrade
		} else {
			if (charSelect.goldUpgradeCosts[skillManager.identifySelf(character)[0]] <= PlayerPrefs.GetInt("bankGold", 0)) { // to determine whether the player can afford the upgrade
				confirmDialogueMenu.GetComponent<ConfirmDialogue>().coolant = false; // dont use coolant, its gold bro
			} else return;
		}
		if(upgradeAble) {
			confirmDialogueMenu.SetActive (true);
			confirmDialogueMenu.GetComponent<ConfirmDialogue>().setReference(this);
		}
	}
	
	public void processUpgrade() {
		int[] attributes = charSelect.upgradeCharacter(character, skillBarManager.name);
		if (attributes[0] <= 5) {
			skillManager.updateSkillBar(attributes[0], attributes[1], attributes[2]);
			if (attributes[0] == 5) {
				enabled = false;
				GetComponent<UILabel>().text = "Fully";
				GetComponent<UILabel>().alpha = 0.4F;
				skillManager.priceLabel.alpha = 0.4F;
				skillManager.priceLabel.text = "Upgraded!";
				upgradeAble = false;
			}
		}
	}
}
