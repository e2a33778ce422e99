/*
 * Reports maxed-out achievements from saved stats when signed in. A character needs rank 5 in all
 * four stats and a weapon needs rank 4, and one named weapon also unlocks its own achievement.
 */
using UnityEngine;

public class GP_Upgrades : MonoBehaviour
{
	public void CheckCharacterACH(Characters character)
	{
		CharacterStats cStats = SaveDataManager.saveData.characters.Find(c => c.name == character);
		if(cStats.AOERank == 5
			&& cStats.attackRank == 5
			&& cStats.defenseRank == 5
			&& cStats.overclockRank == 5
			&& Globals.playConnected)
		{
			// Progress of 100 unlocks the achievement; the callback ignores the result, so
			// failures are not retried.
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_CHARACTER_MAXED", 100.00f, (bool success) => {});
		}
	}
	
	public void CheckWeaponACH(Weapons weapon)
	{
		WeaponStats wStats = SaveDataManager.saveData.weapons.Find(w => w.name == weapon);
		if(wStats.upgradeRank == 4 && Globals.playConnected)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_WEAPON_MAXED", 100.00f, (bool success) => {});
			if(weapon == Weapons.Americannon)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_AMERICANNON_MAXED", 100.00f, (bool success) => {});
			}
		}
	}
}
