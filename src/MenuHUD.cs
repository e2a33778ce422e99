/*
 * Shows and hides the menu HUD buttons for whichever menu updateHUD receives, and forwards the
 * swipe buttons to that menu's Cycle.
 */
using UnityEngine;

public class MenuHUD : MonoBehaviour {
	
	public GameObject hacksButton;
	public GameObject armoryButton;
	public GameObject levelSelectButton;
	public GameObject backButton;
	public GameObject storeButton;
	public GameObject SoshMeeds;
	public GameObject swipeLeftButton;
	public GameObject swipeRightButton;
	
	
	private KSMenu currentMenu;
	
	public void updateHUD(KSMenu currentMenu_)
	{
		currentMenu = currentMenu_;
		// Every screen except Title gets the back and store buttons, with the back target set from
		// its menu type. Title shows SoshMeeds instead.
		if(currentMenu_.menuType != MenuState.Title)
		{
			backButton.SetActive(true);
			storeButton.SetActive(true);
			SoshMeeds.SetActive(false);
			backButton.GetComponent<BackButton>().updateTarget(currentMenu_.menuType);
		}
		else
		{
			backButton.SetActive(false);
			storeButton.SetActive(false);
			SoshMeeds.SetActive(true);
		}
		// Characters shows all navigation buttons and arrows, Weapons only the arrows, and every
		// other screen neither.
		if(currentMenu_.menuType == MenuState.Characters)
		{
			hacksButton.SetActive(true);
			armoryButton.SetActive(true);
			levelSelectButton.SetActive(true);
			swipeLeftButton.SetActive(true);
			swipeRightButton.SetActive(true);
			
		}
		else if(currentMenu_.menuType == MenuState.Weapons)
		{
			hacksButton.SetActive(false);
			armoryButton.SetActive(false);
			levelSelectButton.SetActive(false);
			swipeLeftButton.SetActive(true);
			swipeRightButton.SetActive(true);
			
		}
		else
		{
			hacksButton.SetActive(false);
			armoryButton.SetActive(false);
			levelSelectButton.SetActive(false);
			swipeLeftButton.SetActive(false);
			swipeRightButton.SetActive(false);
		}
		
		// This check comes last so that it overrides the store button turned on above for the
		// Store and Levels screens.
		if(currentMenu_.menuType == MenuState.Store || currentMenu_.menuType == MenuState.Levels)
		{
			storeButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Relies on updateHUD having stored currentMenu first.
	/// </summary>
	public void SwipeLeft()
	{
		currentMenu.Cycle(SwipeDirection.Left);
	}
	
	public void SwipeRight()
	{
		currentMenu.Cycle(SwipeDirection.Right);
	}
}
