/*
 * Start does all the work: it builds a combo box of gameplay variants, fetches the player from the
 * toolbox, then replays the saved variant flags from PlayerPrefs through the toolbox's variant
 * manager and logs which ones it applied.
 */
using System;
using UnityEngine;

public class TemporaryGUI : MonoBehaviour
{

	public GameObject playerObject;
	GUIStyle listStyle = new GUIStyle();
	
    private GUIContent[] comboBoxList;
    private ComboBox comboBoxControl;
    private int previousSelection;
	
	public GameObject noHUD;
    
    void Start()
    {
        // Entry 0 is the heading shown before any pick; entries 1 to 14 name the variants.
        comboBoxList = new GUIContent[15];
        comboBoxList[0] = new GUIContent("Select Variant(s)");
        comboBoxList[1] = new GUIContent("Reset Variants");
        comboBoxList[2] = new GUIContent("Double Health");
        comboBoxList[3] = new GUIContent("Double Time");
        comboBoxList[4] = new GUIContent("Single Mob");
        comboBoxList[5] = new GUIContent("Big Head Mode");
        comboBoxList[6] = new GUIContent("Slow Motion");
        comboBoxList[7] = new GUIContent("One Hit Kill");
		comboBoxList[8] = new GUIContent("No HUD");
		comboBoxList[9] = new GUIContent("Rendering Effects");
		comboBoxList[10] = new GUIContent("Gulliver Mode");
		comboBoxList[11] = new GUIContent("Beer Goggles");
		comboBoxList[12] = new GUIContent("Prototype Mode");
		comboBoxList[13] = new GUIContent("Abrams Mode");
		comboBoxList[14] = new GUIContent("Invisible Mode");
		

        // Create a GUIStyle for a list
        listStyle.normal.textColor = Color.white;
        // Chained assignment gives hover and on-hover one new 2-by-2 texture, and the next chain
        // sets all four paddings to 2.
        listStyle.onHover.background =
        listStyle.hover.background = new Texture2D(2, 2);
        listStyle.padding.left =
        listStyle.padding.right =
        listStyle.padding.top =
        listStyle.padding.bottom = 2;


		
        // The box sits near the top right: at 1920 by 1080 it starts at 1600, 27 and measures 360
        // by 108.
        comboBoxControl = new ComboBox(new Rect(Screen.width / 1.2f, Screen.height / 40f, Screen.height / 3, Screen.height / 10), comboBoxList[0], comboBoxList, "button", "box", listStyle);// Create a ComboBox
		
		 //Get player object
		playerObject = Singleton<Toolbox>.Instance.player;
		
        // Selection 0 matches the heading entry the combo box starts on.
        previousSelection = 0;
		
		// noHUD must be assigned, since Start uses it; turning it on first means the HUD shows
		// unless the noHUD flag is set.
		noHUD.SetActive(true);
		
		//Enables the saved variants
		
		string printme = " ";
		
		// A flag counts only when it equals exactly 1, and GetInt returns 0 for a missing key, so
		// unsaved variants stay off; flags are independent and applied in this fixed order.
		if(PlayerPrefs.GetInt("BuffedEnemies") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateDoubleHealth();
			printme += "buffed enemies   ";
		}
		if(PlayerPrefs.GetInt("BeerGoggles") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateBeerGoggles();
			printme += "beer goggles   ";
		}
		if(PlayerPrefs.GetInt("GhostMode") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateInvisibleMode();
			printme += "ghost mode   ";
		}
		if(PlayerPrefs.GetInt("Instadeath") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateOneHitKill();
			printme += "instadeath   ";
		}
		// No HUD calls no variant manager method; it only hides the HUD object.
		if(PlayerPrefs.GetInt("noHUD") == 1)
		{
			printme += "noHUD   ";
			noHUD.SetActive(false);
		}
		if(PlayerPrefs.GetInt("SuperSpeed") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateDoubleTime();
			printme += "superspeed   ";
		}
		if(PlayerPrefs.GetInt("SingleMob") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateSingleMob();
			printme += "singleMOB   ";
		}
		if(PlayerPrefs.GetInt("BigHead") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateBigHeadMode();
			printme += "bighead   ";
		}
		if(PlayerPrefs.GetInt("SuperSlow") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateSlowMotion();
			printme += "superslow   ";
		}
		if(PlayerPrefs.GetInt("RenderEffects") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateRenderingEffects();
			printme += "rendereff   ";
		}
		if(PlayerPrefs.GetInt("GulliverMode") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateGulliverMode();
			printme += "gullMode   ";
		}
		if(PlayerPrefs.GetInt("AbremsMode") == 1)
		{
			Singleton<Toolbox>.Instance.variantManager.ActivateAbramsMode();
			printme += "abremMode   ";
		}
		if(PlayerPrefs.GetInt("CatMode") == 1)
		{
			// Cat mode sets a field directly and adds nothing to the log.
			Singleton<Toolbox>.Instance.variantManager.catModeActivated = true;
		}
		
		// With nothing enabled, the log shows only the leading space.
		Debug.Log(printme);
		
		
    }

}
