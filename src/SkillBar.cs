/*
 * Shows one upgrade track. UpdateBar stores the level and price, writes the price with a G or C
 * suffix, and lights the first level pips out of five. Start must run first, because it fills the
 * pip array that UpdateBar reads.
 */
using UnityEngine;

public class SkillBar : MonoBehaviour {

	public enum SkillType {ATK, DEF, OVC, AOE};
	public enum CurrencyType {Gold, Coolant};

	public UISprite level1;
	public UISprite level2;
	public UISprite level3;
	public UISprite level4;
	public UISprite level5;
	public UILabel priceLabel;
	public UILabel UpgradeLabel;
	public SkillType type;
	public CurrencyType currency;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public int price;

	private UISprite[] levels;
	// Use this for initialization
	void Start () {
		levels = new UISprite[5];
		levels[0] = level1;
		levels[1] = level2;
		levels[2] = level3;
		levels[3] = level4;
		levels[4] = level5;
	}

	public void UpdateBar(int level_, int price_){
		level = level_;
		price = price_;
		UpgradeLabel.color = new Color(0,0,0,1);
		if (currency == CurrencyType.Gold){
			priceLabel.text = price_.ToString() + "G";
			UpgradeLabel.text = "Upgrade";
		}
		else{
			priceLabel.text = price_.ToString() + "C";
			UpgradeLabel.text = "Upgrade";
		}
		for (int i = 1; i <= levels.Length; i ++){
			if (i <= level){
				// Keeps the first five characters of the sprite name and appends the state, so
				// every pip sprite name needs at least five characters. For example, level 2
				// lights pips 1 and 2 and dims pips 3 to 5.
				levels[i-1].spriteName = levels[i-1].spriteName.Substring(0,5) + "Active";
			}
			else{
				levels[i-1].spriteName = levels[i-1].spriteName.Substring(0,5) + "Inactive";
			}
		}
		// At level 5 the price and label text are replaced and the label fades to half alpha.
		if (level == 5){
			UpgradeLabel.text = "Fully";
			priceLabel.text = "Upgraded!";
			UpgradeLabel.color = new Color(0,0,0,0.5f);
			
		}
		
	}
}
