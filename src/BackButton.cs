/*
 * Sends the menu manager back to a parent menu when Escape is pressed or goBack is called;
 * updateTarget must first be given the current menu state, from which it picks the manager's menu
 * of the parent type.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
	
	public MenuManager manager;
	private KSMenu targetMenu;
	
	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			goBack();
		}
	}
	
	/// <summary>
	/// A state with no case here keeps the previous target.
	/// </summary>
	public void updateTarget(MenuState newTarget) {
		switch (newTarget) {
		case MenuState.Title:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Title);
			break;
		case MenuState.Options:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Title);
			break;
		case MenuState.Credits:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Options);
			break;
		case MenuState.Characters:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Title);
			break;
		case MenuState.Weapons:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Characters);
			break;
		case MenuState.Hacks:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Characters);
			break;
		case MenuState.Levels:
			targetMenu = manager.menus.Find (menu => menu.menuType == MenuState.Characters);
			break;
		case MenuState.Store:
			targetMenu = manager.currentMenu;
			break;
		}
	}
	public void goBack() {
		if (manager.canClick) {
			manager.LoadMenu(targetMenu);
			// Clearing canClick blocks further loads until it is set true elsewhere.
			manager.canClick = false;
		}
	}
}
