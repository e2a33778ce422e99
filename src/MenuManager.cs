/*
 * Moves between menu screens by playing camera animations, swapping menus, then updating the HUD
 * after a delay set for each transition. The canClick flag blocks input during a transition:
 * LoadMenu clears it, and the updateHUD coroutine sets it again after that delay.
 * TransitionToBattle clears canClick and nothing here sets it back. The KSSwipe component on this
 * object is switched off at the start of every transition and switched back on only for the
 * character and armory screens. The time scale is forced to 1 at start and on every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour {

	public Camera menuCamera;
	public MenuHUD menuHUD;
	public MenuState state;
	public List<KSMenu> menus;
	public KSMenu currentMenu;
	public bool canClick = true;

	
	void Start () 
	{
		state = MenuState.Title;
		currentMenu = menus.Find(menu => menu.menuType == MenuState.Title);

		Time.timeScale = 1;
	}
	
	void Update () 
	{
		// Resetting this every frame keeps the camera animations and the scaled WaitForSeconds
		// delay in updateHUD running even if something else changes the time scale.
		Time.timeScale = 1;
	}

	public void LoadMenu(KSMenu menu)
	{	
		if(canClick)
		{
			GetComponent<KSSwipe>().enabled = false;

			GetComponent<KSSwipe>().associatedMenu = menu;

			float d = 0f;

			

			// The target menu and the current menu together pick the camera clip and the delay d
			// before the HUD changes. For example, going from Title to Characters waits 0.9
			// seconds. A pair with no case here plays no animation, but the menus are still
			// swapped.
			switch(menu.menuType)
			{
				case MenuState.Title:
					if(currentMenu.menuType == MenuState.Options)
					{
						// A speed of -1, with time set to the clip's end, plays the same clip
						// backwards, so one clip serves both directions of a transition.
						menuCamera.animation["Title-Options"].speed = -1;
						menuCamera.animation["Title-Options"].time = menuCamera.animation["Title-Options"].length;
						menuCamera.animation.CrossFade("Title-Options");
						d = 0f;
					}
					else if(currentMenu.menuType == MenuState.Characters)
					{
						menuCamera.animation["Title-Characters"].speed = -1;
						menuCamera.animation["Title-Characters"].time = menuCamera.animation["Title-Characters"].length;
						menuCamera.animation.CrossFade("Title-Characters");
						d = 0f;
					}
					break;

				case MenuState.Options:
					if(currentMenu.menuType == MenuState.Title)
					{
						menuCamera.animation["Title-Options"].speed = 1;
						menuCamera.animation["Title-Options"].time = 0;
						menuCamera.animation.CrossFade("Title-Options");
						d = .66f;
					}
					break;

				case MenuState.Characters:		
					// Gold is refreshed each time the characters or armory screen is opened.
					Soomla.Store.KS_SoomlaWindow.UpdateGold();

					if(currentMenu.menuType == MenuState.Title)
					{
						menuCamera.animation["Title-Characters"].speed = 1;
						menuCamera.animation["Title-Characters"].time = 0;
						menuCamera.animation.CrossFade("Title-Characters");
						d = .9f;
					}
					else if(currentMenu.menuType == MenuState.Weapons)
					{			
						menuCamera.animation["Characters-Armory"].speed = -1;
						menuCamera.animation["Characters-Armory"].time = menuCamera.animation["Characters-Armory"].length;
						menuCamera.animation.CrossFade("Characters-Armory");
						d = 1f;
					}
					else if(currentMenu.menuType == MenuState.Hacks)
					{
						menuCamera.animation["Characters-Hacks"].speed = -1;
						menuCamera.animation["Characters-Hacks"].time = menuCamera.animation["Characters-Hacks"].length;
						menuCamera.animation.CrossFade("Characters-Hacks");
						d = 1.5f;
					}

					GetComponent<KSSwipe>().enabled = true;
					break;

				case MenuState.Weapons:
					Soomla.Store.KS_SoomlaWindow.UpdateGold();

					if(currentMenu.menuType == MenuState.Characters)
					{
						menuCamera.animation["Characters-Armory"].speed = 1;
						menuCamera.animation["Characters-Armory"].time = 0;
						menuCamera.animation.CrossFade("Characters-Armory");
						d = 0f;
					}

					GetComponent<KSSwipe>().enabled = true;
					break;

				case MenuState.Hacks:
					if(currentMenu.menuType == MenuState.Characters)
					{
						menuCamera.animation["Characters-Hacks"].speed = 1;
						menuCamera.animation["Characters-Hacks"].time = 0;
						menuCamera.animation.CrossFade("Characters-Hacks");
						d = 0f;
					}
					break;

				default:
					break;
			}
			
			// The old menu is unloaded and the new one loaded right away, but currentMenu only
			// changes once the coroutine finishes. Until then, currentMenu still names the screen
			// being left.
			currentMenu.Unload();

			// The coroutine is started before canClick is cleared. Even when d is 0, it waits at
			// least one frame before it sets canClick back.
			StartCoroutine(updateHUD(menu, d));
			menu.Load();
			
			canClick = false;
		}
	}

	/// <summary>
	/// Plays the clip forward from its start and hides the back button. Because no coroutine
	/// restores canClick, every later LoadMenu call is ignored.
	/// </summary>
	public void TransitionToBattle()
	{
		menuCamera.animation["Characters-Game"].speed = 1;
		menuCamera.animation["Characters-Game"].time = 0;
		menuCamera.animation.CrossFade("Characters-Game");
		menuHUD.backButton.SetActive(false);

		canClick = false;
	}

	/// <summary>
	/// Waits d seconds of scaled time, then shows the HUD for nextMenu, records it as the current
	/// menu and allows clicks again.
	/// </summary>
	IEnumerator updateHUD(KSMenu nextMenu, float d)
	{
		yield return new WaitForSeconds(d);
		menuHUD.updateHUD(nextMenu);

		currentMenu = nextMenu;

		canClick = true;
	}
}
