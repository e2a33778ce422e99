/*
 * On Start, overwrites nine saved weapon levels in PlayerPrefs, replacing whatever was stored
 * before.
 */
using UnityEngine;

public class PAX_UnlockWeapons : MonoBehaviour
{
	void Start()
	{
		PlayerPrefs.SetInt("ballAndChain_level", 0);
		PlayerPrefs.SetInt("battleAxe_level", 0);
		PlayerPrefs.SetInt("flabbyBass_level", 0);
		PlayerPrefs.SetInt("handCannon_level", 0);
		PlayerPrefs.SetInt("handCatapult_level", 0);
		// The only weapon set to level 1; every other key is reset to 0.
		PlayerPrefs.SetInt("javelinBow_level", 1);
		PlayerPrefs.SetInt("longSword_level", 0);
		PlayerPrefs.SetInt("magicWand_level", 0);
		PlayerPrefs.SetInt("robotArm_level", 0);
	}
}
