/*
 * Shows or hides the back arrow, button HUD and store button to match MenuLocation.selectedMenu.
 * ButtonScript_General calls updateHud after each accepted click, once the camera zoom time has
 * passed.
 */
using System;
using UnityEngine;

public class BackHelpScript: MonoBehaviour{
	public GameObject menuCamera;
	public GameObject backarrow;
	public GameObject buttonHUD;
	public GameObject storeButton;

	private MenuLocation menuLocation;
	/// <summary>
	/// Records whether Start has filled menuLocation, so that updateHud can also run before Unity
	/// has called Start.
	/// </summary>
	private Boolean init = false;

	// Use this for initialization
	void Start () {
		menuLocation = menuCamera.GetComponent<MenuLocation>();
		init = true;
	}

	public void updateHud() {
		// Unity runs Start only once this object is active and enabled, so an early updateHud call
		// would otherwise find menuLocation null.
		if (init == false) {
			this.Start();
		}
		// The characters screen shows the back arrow and button HUD. Armory, hacks, weapon
		// inspector and level select show only the back arrow. Options and credits show the back
		// arrow and the store button. Any other menu, such as title, shows only the store button.
		if (menuLocation.selectedMenu == MenuLocation.menuType.characters) {
			backarrow.SetActive(true);
			buttonHUD.SetActive(true);
			storeButton.SetActive(false);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.armory) {
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(false);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.options) {
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(true);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.credits) {
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(true);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.hacks) {
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(false);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.weaponInspector) { 
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(false);
		} else if (menuLocation.selectedMenu == MenuLocation.menuType.levelSelect) { 
			backarrow.SetActive(true);
			buttonHUD.SetActive(false);
			storeButton.SetActive(false);
		} else {
			backarrow.SetActive(false);
			buttonHUD.SetActive(false);
			storeButton.SetActive(true);
		}

	}
}
