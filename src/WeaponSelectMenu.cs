/*
 * Drives the armory's weapon screens. Awake marks the saved primary and secondary weapons with
 * particle effects. The inspector shows the selected weapon's stats and its buy or upgrade state,
 * and the selector equips that weapon to a slot. Gold and each weapon's level are stored in
 * PlayerPrefs; buying or upgrading spends gold and redraws the inspector. Nothing in this class
 * assigns selectedWeapon or selectedWeaponID, so both must be set before openWeaponInspector runs.
 * This class and the back-key handler both write the shared MenuLocation state.
 */
using UnityEngine;

public class WeaponSelectMenu : MonoBehaviour {

	//smCamera stuff
	public GameObject menuCamera;

	//HUD stuff
	public GameObject hud;
	
	//weapon selector stuff
	public GameObject weaponSelector;
	/// <summary>
	/// Indexed by the saved primaryWeapon and secondaryWeapon IDs, so stored IDs must be valid
	/// indices. Each entry needs a child named CFXM_WeaponSelect for the equip marker.
	/// </summary>
	public GameObject[] weapons;
	public GameObject equipButton;
	public GameObject upgradeButton;
	public GameObject inspectorGold;
	public GameObject upgradePrice;
	public GameObject inspectorHeader;
	public GameObject inspectorDescription;
	public GameObject inspectorAttack;
	public GameObject inspectorSpeed;
	/// <summary>
	/// One object per level star. Start caches their UISprite components in the same order, so
	/// entry i shows sprite Lvl(i+1).
	/// </summary>
	public GameObject[] levelSpriteObjects;
	private UISprite[] levelSprites;
	public WeaponSelectButton weaponUpgrade;
	/// <summary>
	/// Indexed by current level + 1. Entry 0 is the purchase price at level -1, and entries 1 to 3
	/// are the upgrades to levels 1 to 3, so at least four entries are needed.
	/// </summary>
	public int[] weaponUpgradeCosts;
	
	//weapon upgrade stuff
	private MenuLocation menuLocation;
	public GameObject dataManagerObject;
	public DataManager dataManager;

	private BackHelpScript hudScript;
	//particles
	public Transform primaryWeaponParticles;
	public Transform secondaryWeaponParticles;

	//weapon inspector stuff
	public GameObject weaponInspector;
	public GameObject selectedWeapon;
	public int selectedWeaponID;
	/// <summary>
	/// Saved when the inspector opens and restored when it closes, so the weapon returns to its
	/// display spot after spinning.
	/// </summary>
	public Vector3 selectedWeaponOrigPos;
	public Quaternion selectedWeaponOrigRot;

	/// <summary>
	/// Runs before Start, so it reads PlayerPrefs directly. The defaults make weapon 0 primary and
	/// weapon 1 secondary when nothing is saved, and only the secondary's particles are recoloured
	/// blue.
	/// </summary>
	void Awake () {
		//equip equipped weapons
		primaryWeaponParticles = weapons[PlayerPrefs.GetInt("primaryWeapon", 0)].transform.Find("CFXM_WeaponSelect");
		secondaryWeaponParticles = weapons[PlayerPrefs.GetInt("secondaryWeapon", 1)].transform.Find("CFXM_WeaponSelect");
		//show equipped weapons
		primaryWeaponParticles.gameObject.SetActive(true);
		//turn the seccondary weapon blue
		ParticleSystem secondaryWeaponParticlesSystem = secondaryWeaponParticles.gameObject.GetComponent<ParticleSystem>();
		secondaryWeaponParticlesSystem.startColor = Color.blue;
		secondaryWeaponParticles.gameObject.SetActive(true);

	}
	/// <summary>
	/// Caches the components used by the upgrade, inspector and selector methods, so those methods
	/// must not run before Start.
	/// </summary>
	void Start () {
		menuLocation = menuCamera.GetComponent<MenuLocation>();
		dataManager = dataManagerObject.GetComponent<DataManager>();
		hudScript = hud.GetComponent<BackHelpScript>();
		
		levelSprites = new UISprite[levelSpriteObjects.Length];
		for(int i=0; i<levelSpriteObjects.Length; i++) {
			levelSprites[i] = levelSpriteObjects[i].GetComponent<UISprite>();
		}
	}
	
	
	/// <summary>
	/// The level key is the weapon name plus _level and reads as 0 when absent, so an unbought
	/// weapon must be stored as -1. Example: at level 1 with 500 gold and a cost of 300 at index 2,
	/// the player is left with 200 gold at level 2. With too little gold nothing changes, and level
	/// 3 or higher is ignored.
	/// </summary>
	public void upgradeWeapon(string weapon) {
		int currentWeaponLevel = PlayerPrefs.GetInt(weapon+"_level", 0);
		//purchasing weapon
		if(currentWeaponLevel == -1) {
			if(weaponUpgradeCosts[currentWeaponLevel+1] <= PlayerPrefs.GetInt("bankGold", 0)) {
				//pay the amount needed to upgrade the level 
				PlayerPrefs.SetInt("bankGold", PlayerPrefs.GetInt("bankGold") - weaponUpgradeCosts[currentWeaponLevel + 1]);
				//then increase the level by one.
				PlayerPrefs.SetInt(weapon+"_level", currentWeaponLevel+1);
				//update the inspector display
				updateWeaponInspector(currentWeaponLevel+1);
			}
		} 
		//upgrading weapon
		else if(currentWeaponLevel < 3) {
			if(weaponUpgradeCosts[currentWeaponLevel+1] <= PlayerPrefs.GetInt("bankGold", 0)) {
				//pay the amount needed to upgrade the level 
				PlayerPrefs.SetInt("bankGold", PlayerPrefs.GetInt("bankGold") - weaponUpgradeCosts[currentWeaponLevel + 1]);
				//then increase the level by one.
				PlayerPrefs.SetInt(weapon+"_level", currentWeaponLevel+1);
				//update the inspector display
				updateWeaponInspector(currentWeaponLevel+1);
			}
		}
	}
	/// <summary>
	/// Hides both equip markers while the weapon spins in place and stores its pose for later
	/// restoring. It also sets the menu state that the back key uses to close the inspector.
	/// </summary>
	public void openWeaponInspector (string headerText, string descriptionText, Vector3 inspectorTargetLocation) {

		primaryWeaponParticles.gameObject.SetActive(false);
		//turn off the seccondary weapon blue
		secondaryWeaponParticles.gameObject.SetActive(false);
		selectedWeapon.GetComponent<Rotate>().enabled = true;
		selectedWeaponOrigPos = selectedWeapon.transform.localPosition;
		selectedWeaponOrigRot = selectedWeapon.transform.localRotation;
		selectedWeapon.transform.localPosition = inspectorTargetLocation;
		weaponInspector.SetActive(true);
		updateWeaponInspector(headerText, descriptionText);
		menuLocation.selectedMenu = MenuLocation.menuType.weaponInspector;
	}
	
	/// <summary>
	/// Index 0 of the retrieved weapon data is read as the level, so an unbought weapon can't reach
	/// the equip screen.
	/// </summary>
	public void openWeaponSelector() {
		
		//safeguard against opening the weaponSelector screen if the level is -1
		//(you havn't purchased the weapon yet, ie there is nothing to equip)
		int weaponLevel = dataManager.retrieveWeapon(selectedWeapon.name)[0];
		if(weaponLevel == -1) {
			return;
		}
		
		menuLocation.selectedMenu = MenuLocation.menuType.weaponSelector;
		weaponSelector.SetActive(true);
		hudScript.updateHud();
	}
	/// <summary>
	/// Slot 0 moves the red primary marker to the selected weapon and saves its ID; any other slot
	/// does the same for the blue secondary marker. The old marker is turned off first. The other
	/// slot's marker, hidden when the inspector opened, is turned back on. The method then returns
	/// to the armory state and closes the inspector.
	/// </summary>
	public void equipWeapon(int slot) {
		//primary weapon weilder
		if(slot == 0) {
			if(primaryWeaponParticles) {
				primaryWeaponParticles.gameObject.SetActive(false);
			}
			PlayerPrefs.SetInt("primaryWeapon", selectedWeaponID);
			primaryWeaponParticles = selectedWeapon.transform.Find("CFXM_WeaponSelect");
			primaryWeaponParticles.gameObject.SetActive(true);
			secondaryWeaponParticles.gameObject.SetActive(true);
			primaryWeaponParticles.GetComponent<ParticleSystem>().startColor = Color.red;
		} 
		//secondary weapon wielder
		else {
			if(secondaryWeaponParticles) {
				secondaryWeaponParticles.gameObject.SetActive(false);
			}
			PlayerPrefs.SetInt("secondaryWeapon", selectedWeaponID);
			secondaryWeaponParticles = selectedWeapon.transform.Find("CFXM_WeaponSelect");
			secondaryWeaponParticles.gameObject.SetActive(true);
			primaryWeaponParticles.gameObject.SetActive(true);
			secondaryWeaponParticles.GetComponent<ParticleSystem>().startColor = Color.blue;
		}
		menuLocation.selectedMenu = MenuLocation.menuType.armory;
		//close the menu
		
		weaponSelector.SetActive(false);
		hudScript.updateHud();
		closeWeaponInspector();
	}
	
	
	public void closeWeaponInspector() {
		secondaryWeaponParticles.gameObject.SetActive(true);
		primaryWeaponParticles.gameObject.SetActive(true);
		selectedWeapon.GetComponent<Rotate>().enabled = false;
		selectedWeapon.transform.localPosition = selectedWeaponOrigPos;
		selectedWeapon.transform.localRotation = selectedWeaponOrigRot;
		
		weaponInspector.SetActive(false);
	}
	
	//updates
	
	private void updateWeaponInspector(int level) {
		//updates the totals of each currency in the mainmenu characters hud screen
		if(GameObject.Find("MainMenu")) {
			// Refreshes the character menu's currency only if an object named MainMenu exists in
			// the scene.
			GameObject.Find("MainMenu").GetComponent<CharacterSelectMenu>().updateCurrency();
		}
		
		//change the Menu gold amount
		inspectorGold.GetComponent<UILabel>().text = formatCurrency(PlayerPrefs.GetInt("bankGold", 0));
		//update the weapon stats
		inspectorAttack.GetComponent<UILabel>().text = dataManager.retrieveWeapon(selectedWeapon.name)[1].ToString();
		// Indices 1 and 2 of the retrieved weapon data are shown as attack and speed.
		inspectorSpeed.GetComponent<UILabel>().text = dataManager.retrieveWeapon(selectedWeapon.name)[2].ToString();
		
		//update the upgrade based on its level
		//the weapon hasnt been purchased yet
		if(level == -1) {
			//change buy text
			upgradeButton.GetComponent<UILabel>().text = "Buy";
			//turn upgrade button opacity on
			upgradeButton.GetComponent<UILabel>().alpha = 1.0f;
			//change upgrade price text
			upgradePrice.GetComponent<UILabel>().text = weaponUpgradeCosts[level+1].ToString()+"G";
			//turn upgrade price text opacity on
			upgradePrice.GetComponent<UILabel>().alpha = 1.0f;
			//change equip button text opacity
			equipButton.GetComponent<UILabel>().alpha = 0.4f;
		}
		//the weapon has been purchased and it is upgradable
		else if((level >= 0) && (level <= 2)) {
			//change upgrade text
			upgradeButton.GetComponent<UILabel>().text = "Upgrade";
			//turn upgrade button opacity on
			upgradeButton.GetComponent<UILabel>().alpha = 1.0f;
			//change upgrade price text
			upgradePrice.GetComponent<UILabel>().text = weaponUpgradeCosts[level+1].ToString()+"G";
			//turn upgrade price text opacity on
			upgradePrice.GetComponent<UILabel>().alpha = 1.0f;
			//turn on opacity
			equipButton.GetComponent<UILabel>().alpha = 1.0f;
		}
		//the weapon has been purchased and it is fully upgraded
		else if(level == 3) {
			//turn upgrade text off
			upgradeButton.GetComponent<UILabel>().text = "Fully";
			//turn upgrade button opacity on
			upgradeButton.GetComponent<UILabel>().alpha = 0.4f;
			//turn upgrade price off
			upgradePrice.GetComponent<UILabel>().text = "Upgraded!";
			//turn upgrade price text opacity on
			upgradePrice.GetComponent<UILabel>().alpha = 0.4f;
			//turn on opacity
			equipButton.GetComponent<UILabel>().alpha = 1.0f;
		}
		
		//turn on the correct lvl stars
		for(int i=0; i<levelSprites.Length; i++) {
			// Stars below the level are lit: level 2 lights Lvl1 and Lvl2, level 3 lights three,
			// and levels -1 and 0 light none.
			if(i < level) {
				levelSprites[i].spriteName = "Lvl"+(i+1).ToString()+"_Active";
			} else {
				levelSprites[i].spriteName = "Lvl"+(i+1).ToString()+"_Inactive";
			}
		}
	}

	/// <summary>
	/// Sets the header and description, then takes the level from the data manager rather than from
	/// PlayerPrefs and passes it to the level overload.
	/// </summary>
	private void updateWeaponInspector(string headerText, string descriptionText) {
		//update the name of the weapon
		inspectorHeader.GetComponent<UILabel>().text = headerText;
		//update the description of the weapon
		inspectorDescription.GetComponent<UILabel>().text = descriptionText;
		
		//update the rest of the inspector window
		updateWeaponInspector(dataManager.retrieveWeapon(selectedWeapon.name)[0]);
	}	
	
	/// <summary>
	/// The en-US currency format with no decimals adds thousands separators and a leading dollar
	/// sign, which Substring then drops: 12345 becomes $12,345, then 12,345.
	/// </summary>
	private string formatCurrency(int currency) {
		//formats the currency they have (rounded)
		string currencyString = currency.ToString("c0", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
		//removes the $ sign from the datatype string
		currencyString = currencyString.Substring( 1, currencyString.Length-1 );
		
		//return the currency format to you.
		return currencyString;
	}
}
