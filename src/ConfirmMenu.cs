/*
 * Shows the pending battle setup (character, both weapons and level) read from PlayerPrefs, and
 * lets the level buttons choose the starting level. selectLevel marks one button as selected by
 * swapping sprite-name endings, saves the level and refreshes the labels 0.1 s later. OnEnable
 * refreshes the labels each time the menu appears.
 */
using System;
using UnityEngine;

public class ConfirmMenu : MonoBehaviour 
{
    public UILabel selCharacter;
    public UILabel selPrimaryWeapon;
    public UILabel selSecondaryWeapon;
    public UILabel selLevel;

    public UISprite courtyardButton;
    public UISprite mountainButton;
    public UISprite fallsButton;
    UISprite selectedButton = null;
    void Awake()
    {
        // selectLevel first resets the previous button's sprite, so selectedButton must be set
        // before the first call.
        selectedButton = courtyardButton;
        selectLevel(Levels.Courtyard, courtyardButton);
        updateSelectedFields();

    }

    void OnEnable()
    {
        updateSelectedFields();
    }

    public void selectLevel(Levels level, UISprite button)
    {
       
        // Keeps the sprite name up to and including its last underscore and replaces the ending,
        // e.g. "Courtyard_Selected" becomes "Courtyard_UnSelected". A name with no underscore
        // becomes just the new ending.
        selectedButton.spriteName = selectedButton.spriteName.Substring(0, selectedButton.spriteName.LastIndexOf("_") + 1) + "UnSelected";
        selectedButton = button;
        selectedButton.spriteName = selectedButton.spriteName.Substring(0, selectedButton.spriteName.LastIndexOf("_")+ 1) + "Selected";
        PlayerPrefs.SetInt("startingLevel", (int)level);
        Invoke("updateSelectedFields", .1f);
    }

    void updateSelectedFields()
    {
        
        // Fallbacks when nothing has been saved are Ultra Circuit's Characters value, weapons 5
        // and 7 (which getWeaponName shows as The Americannon and A.R.M.), and level 0.
        int sessionPlayerType = PlayerPrefs.GetInt("sessionPlayerType", Convert.ToInt32(Characters.UltraCircuit));
        int primaryWeapon = PlayerPrefs.GetInt("primaryWeapon", 5);
        int secondaryWeapon = PlayerPrefs.GetInt("secondaryWeapon", 7);
        int startingLevel = PlayerPrefs.GetInt("startingLevel", 0);


        selCharacter.text = getCharacterName(sessionPlayerType);
        selPrimaryWeapon.text = getWeaponName(primaryWeapon);
        selSecondaryWeapon.text = getWeaponName(secondaryWeapon);
        selLevel.text = getLevelName(startingLevel);
    }

    /// <summary>
    /// An unknown id gives an empty label instead of an error.
    /// </summary>
    string getWeaponName(int id) {
        switch (id) {
            case 8: return "Catapult Jr.";
            case 7: return "A.R.M.";
            case 2: return "Battle Axe";
            case 6: return "Flabby Bass";
            case 5: return "The Americannon";
            case 3: return "Magic Stick";
            case 1: return "Javelin Bow";
            case 0: return "Once Was A Long Sword";
            case 4: return "Ye Old Ball & Chain";
            default: return String.Empty;
        }
    }

    string getCharacterName(int id) {
        switch (id) {
            case 2: return "Bolts";
            case 1: return "Dozer";
            case 3: return "Triple A";
            case 0: return "Ultra Circuit";
            default: return String.Empty;
        }
    }

    string getLevelName(int id) {
        switch (id)
        {
            case 0: return "Quanolio Courtyard";
            case 1: return "Mars Mountain";
            case 2: return "Twin Falls";
            default: return String.Empty;
        }
    }
}
