/*
 * Receives click events and branches on menuType, the menu this button belongs to, with separate
 * cases for general, character and weapon menus.
 */
using UnityEngine;

public class ButtonGeneric : MonoBehaviour {
	
	//Determines which menu this button belongs to
	public MenuObject menuType;
	public ButtonAction action;
	
	public CharacterSelectMenu charSelect;
	public WeaponSelectMenu weaponSelect;
	
	void OnClick () 
	{
	
		switch(menuType){
		case MenuObject.General:
			break;
		case MenuObject.Characters:
			break;
		case MenuObject.Weapons:
			break;
		}
	
	}
}
