/*
 * Handles the hardware back key, which Unity reports as Escape. It steps the shared MenuLocation
 * state one screen back, reversing the camera animation that led there, or quits from the title
 * screen. Each branch sets selectedMenu itself, and the HUD is refreshed for the new state
 * afterwards.
 */
using UnityEngine;

public class Win8BackButton : MonoBehaviour {

	public GameObject menuCamera;
	public GameObject credits_screen;
	public GameObject buttons;
	public GameObject weapon_equip;
	public GameObject levelSelectMenu;
	public MenuLocation menuLocation;
	public WeaponSelectMenu weaponSelectMenu;
	public BackHelpScript backHelpScript;
	
	void Update () {
		//android/windows 8 back button press stuff
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			goBack();
		}
	}
	
	void goBack() {
		float delayTime = 0f;
		if(menuLocation.selectedMenu == MenuLocation.menuType.options) {
			// A camera move is undone by playing its clip backwards from the last frame: negative
			// speed, time set to the clip length, then CrossFade to blend from the current pose.
			menuCamera.animation["Title-Options"].speed = -0.75f;
			menuCamera.animation["Title-Options"].time = menuCamera.animation["Title-Options"].length;
			menuCamera.animation.CrossFade("Title-Options");
			delayTime = 0.0f;
			menuLocation.selectedMenu = MenuLocation.menuType.title;
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.credits) {
			credits_screen.SetActive(false);
			buttons.SetActive(true);
			menuLocation.selectedMenu = MenuLocation.menuType.options;
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.characters) {
			menuCamera.animation["Title-Characters"].speed = -1.0f;
			menuCamera.animation["Title-Characters"].time = menuCamera.animation["Title-Characters"].length;
			menuCamera.animation.CrossFade("Title-Characters");
			delayTime = 0.0f;
			menuLocation.selectedMenu = MenuLocation.menuType.title;
			
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.hacks) {
			menuCamera.animation["Characters-Hacks"].speed = -1.0f;
			menuCamera.animation["Characters-Hacks"].time = menuCamera.animation["Characters-Hacks"].length;
			menuCamera.animation.CrossFade("Characters-Hacks");
			menuLocation.selectedMenu = MenuLocation.menuType.characters;
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.armory) {
			//can be turned on from armory (the weapon select window)
			if(weapon_equip.activeSelf) {
				weapon_equip.SetActive(false);
			}
			menuCamera.animation["Characters-Armory"].speed = -1.0f;
			menuCamera.animation["Characters-Armory"].time = menuCamera.animation["Characters-Armory"].length;
			menuCamera.animation.CrossFade("Characters-Armory");
			menuLocation.selectedMenu = MenuLocation.menuType.characters;
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.weaponInspector) {
			//call closeWeaponInspector (return the scene to the first weaponScene)
			weaponSelectMenu.closeWeaponInspector();
			menuLocation.selectedMenu = MenuLocation.menuType.armory;
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.levelSelect) {
			menuLocation.selectedMenu = MenuLocation.menuType.characters;
			levelSelectMenu.SetActive(false);
		} else if(menuLocation.selectedMenu == MenuLocation.menuType.title) {
			Application.Quit();
		}
		// Called by name, so the string must match updateHUD. delayTime is zero on every branch.
		Invoke("updateHUD", delayTime);
	}
	
	void updateHUD () {
		backHelpScript.updateHud();
	}
}
