/*
 * Once per app run, builds defaults and then loads saved data; the static flag skips this on later
 * scene loads.
 */
using UnityEngine;

public class SaveDataFirstTimeLoad : MonoBehaviour 
{
	public SaveDataManager saveDataManager;
	public static bool firstTimeLoaded = false;

	void Awake()
	{
		if (!firstTimeLoaded)
		{
			firstTimeLoaded = true;
			saveDataManager.SetDefaults();
			saveDataManager.LoadData();
		}
	}
}
