/*
 * Each time it is enabled, shows the player's gold as a seven-digit figure and the session coolant
 * from save data. On the first enable it also grants the player's gold and coolant through the
 * Soomla store inventory.
 */
using UnityEngine;

public class VictoryCurrency : MonoBehaviour 
{
	public UILabel coolantLabel;
	
	/// <summary>
	/// Only ever set to true, so the grant happens on this instance's first enable and later
	/// enables only refresh the labels.
	/// </summary>
	bool goldAwarded = false;

	void OnEnable()
	{
		print("coolant label" + coolantLabel);
		int gold = Globals.dickBox.player.GetComponent<Player>().gold;
		int coolant = Globals.dickBox.player.GetComponent<Player>().coolant;
		
		print("coolant dickbox" + coolant);
		// award gold/coolant to the player once,
		// don't let them get the award more than once.
		if (!goldAwarded)
		{
				Soomla.Store.StoreInventory.GiveItem ("KS_Gold", gold);
				Soomla.Store.StoreInventory.GiveItem ("KS_Coolant", coolant);
			
				goldAwarded = true;
		}
		

		// D7 pads with zeros, e.g. a gold value of 420 is shown as "0000420G".
		gameObject.GetComponent<UILabel>().text = gold.ToString("D7") + "G";
		
		coolantLabel.text = SaveDataManager.saveData.session.coolant.ToString();
		print("coolant save data" + SaveDataManager.saveData.session.coolant);
		
	}
}
