/*
 * Drives the four character upgrade menus. It shows banked gold, coolant and each character's
 * stats on every menu, and performs stat upgrades paid from PlayerPrefs. Awake fetches
 * DataManager, and Start then fills the menus array and refreshes the labels, so updateCurrency
 * and updatePlayerStats depend on Start having run. upgradeCharacter charges the matching
 * currency, raises the stored level and refreshes both sets of labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelectMenu : MonoBehaviour 
{
	public GameObject dataManagerObject;
	public DataManager dataManager;

	public GameObject dozerMenu;
	public GameObject ultraCircuitMenu;
	public GameObject tripleAMenu;
	public GameObject boltsMenu;
    /// <summary>
    /// Indexed by a stat's current level, so entry n is the price of going from level n to level n
    /// + 1.
    /// </summary>
    public int[] goldUpgradeCosts;
    public int[] coolantUpgradeCosts;
	
	private GameObject[] menus;

    private static Dictionary<string, int> fl;
	
	void Awake()
	{
		dataManager = dataManagerObject.GetComponent<DataManager>();
	}
	
	void Start () 
	{

		menus = new GameObject[4];
		menus[0] = dozerMenu;
		menus[1] = ultraCircuitMenu;
		menus[2] = tripleAMenu;
		menus[3] = boltsMenu;

        updatePlayerStats();
		updateCurrency();
	}

	void Update()
	{
		
	}

    public int[] upgradeCharacter(string character, string stat)
    {
        string choice = string.Empty;
        int coolant = 0;
        int cost = 0;

        // Maps the UI bar name to the PlayerPrefs key suffix. Only OverclockBar is paid in
        // coolant; the other bars are paid in gold.
        switch (stat)
        {
            case "AttackBar":
                choice = "_attackStrength";
                break;
            case "DefenseBar":
                choice = "_defenseScore";
                break;
            case "OverclockBar":
                choice = "_overClock";
                coolant = 1;
                break;
            case "AOEBar":
                choice = "_AOE";
                break;
        }

        // Each stat level is stored under the character name plus the suffix, and reads as 0 when
        // it was never saved.
        int level = PlayerPrefs.GetInt(character + choice, 0);

        if (coolant == 0)
        {
			// Example: at level 0 with costs {100, 250, ...} and bankGold 300, bankGold drops to
			// 200, the level becomes 1 and the returned cost is 250. With bankGold 50, nothing
			// changes and the returned cost stays 100.
			if (PlayerPrefs.GetInt("bankGold") >= goldUpgradeCosts[level])
            {
				PlayerPrefs.SetInt("bankGold", PlayerPrefs.GetInt("bankGold") - goldUpgradeCosts[level]);
                updateCurrency();
                PlayerPrefs.SetInt(character + choice, level + 1);
                updatePlayerStats();
                cost = goldUpgradeCosts[level + 1];
            }
            else
            {
                cost = goldUpgradeCosts[level];
            }
        }
        else if (coolant == 1)
        {
            if (PlayerPrefs.GetInt("coolant") >= coolantUpgradeCosts[level])
            {
                PlayerPrefs.SetInt("coolant", PlayerPrefs.GetInt("coolant") - coolantUpgradeCosts[level]);
                updateCurrency();
                PlayerPrefs.SetInt(character + choice, level + 1);
                updatePlayerStats();
                cost = coolantUpgradeCosts[level + 1];
            }
            else
            {
                cost = coolantUpgradeCosts[level];
            }
        }
        // The result is {level after the attempt, 1 if paid in coolant or 0 if in gold, price of
        // the next upgrade}.
        int[] value = new int[3];
        value[0] = PlayerPrefs.GetInt(character + choice);
        value[1] = coolant;
        value[2] = cost;
        return value;
    }
    
        public void updateCurrency()
    {
        foreach (GameObject item in menus)
        {
            item.transform.Find("Window Panel/Gold_TXT").GetComponent<UILabel>().text = formatCurrency(PlayerPrefs.GetInt("bankGold", 0));
            item.transform.Find("Window Panel/Coolant_TXT").GetComponent<UILabel>().text = formatCurrency(PlayerPrefs.GetInt("coolant", 0));
        }
    }


    /// <summary>
    /// The invariant-culture currency format puts a symbol in front and adds group separators.
    /// Dropping the first character turns 1234 into "1,234".
    /// </summary>
    string formatCurrency(int currency)
    {
        string ret = currency.ToString("c0", System.Globalization.CultureInfo.InvariantCulture);
        ret = ret.Substring(1, ret.Length - 1);
        return ret;
    }

    void updatePlayerStats()
    {
        foreach (GameObject item in menus)
        {
            // Stats are looked up by the menu object's name, and the labels show entries 0, 1 and
            // 3 of the returned array.
            int[] stats = dataManager.retrieveCharacter(item.name);
            item.transform.Find("Window Panel/labelATK").GetComponent<UILabel>().text = stats[0].ToString();
            item.transform.Find("Window Panel/labelDEF").GetComponent<UILabel>().text = stats[1].ToString();
            item.transform.Find("Window Panel/labelAOE").GetComponent<UILabel>().text = stats[3].ToString();
        }
    }
}
