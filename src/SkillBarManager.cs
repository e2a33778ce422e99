/*
 * Shows a character's current level for one stat as lit sprite segments, plus the price of the
 * next upgrade. On Start it gathers the five segment sprites, reads level, currency and price
 * through identifySelf, and passes them to updateSkillBar, which other code can also call to
 * redraw.
 */
using UnityEngine;

public class SkillBarManager : MonoBehaviour {

	public GameObject characterSelectMenu;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject priceLabelObject;
	public string character;
	
	CharacterSelectMenu charSelect;
	UISprite[] levels;
	public UILabel priceLabel;
	
	// Use this for initialization
	void Start () {
		charSelect = characterSelectMenu.GetComponent<CharacterSelectMenu>();
		levels = new UISprite[5];
		levels[0] = level1.GetComponent<UISprite>();
		levels[1] = level2.GetComponent<UISprite>();
		levels[2] = level3.GetComponent<UISprite>();
		levels[3] = level4.GetComponent<UISprite>();
		levels[4] = level5.GetComponent<UISprite>();
		priceLabel = priceLabelObject.GetComponent<UILabel>();
		// charSelect has to be resolved first because identifySelf reads its cost tables.
		int[] levelData = identifySelf(character);
		updateSkillBar(levelData[0], levelData[1], levelData[2]);
	}
	
	public void updateSkillBar(int level, int currency, int price) {
		if (currency == 0) priceLabel.text = price.ToString() + "G";
		else priceLabel.text = price.ToString() + "C";
		if (level == 0) return;
		// Lights the first level segments: e.g. level 3 rewrites levels[0] to levels[2] to their
		// first five characters plus Active, and higher segments keep their sprite.
		for (int i = 0; i < level; i++) {
			levels[i].spriteName = levels[i].spriteName.Substring(0, 5) + "Active";
		}
	}
	
	public int[] identifySelf(string character) {
		int level = 0;
		int currency = 0;
		int price = 0;
		// The stat comes from this GameObject's name; an unlisted name yields level 0, currency 0
		// and price 0.
		switch (this.name) {
			case "AttackBar":
				level = PlayerPrefs.GetInt (character + "_attackStrength", 0);
				price = charSelect.goldUpgradeCosts[level];
				break;
			case "DefenseBar":
				level = PlayerPrefs.GetInt (character + "_defenseScore", 0);
				price = charSelect.goldUpgradeCosts[level];
				break;
			case "OverclockBar":
				level = PlayerPrefs.GetInt (character + "_overClock", 0);
				price = charSelect.coolantUpgradeCosts[level];
				currency = 1;
				break;
			case "AOEBar":
				level = PlayerPrefs.GetInt (character + "_AOE", 0);
				price = charSelect.goldUpgradeCosts[level];
				break;
		}
		int[] data = new int[3];
		data[0] = level;
		data[1] = currency;
		data[2] = price;
		return data;
	}
}
