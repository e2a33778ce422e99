/*
 * Tracks the selected menu screen and character as enum values, and resets them to title and dozer
 * in Start.
 */
using UnityEngine;

public class MenuLocation : MonoBehaviour {
	
	/// <summary>
	/// The enums' order fixes their numeric values, so reordering would change any stored or
	/// serialized selection.
	/// </summary>
	public enum menuType { title, options, credits, characters, armory, hacks, weaponInspector, weaponSelector, levelSelect};
	public enum characterType { dozer, ultraCircuit, tripleA, bolts};
	
	public menuType selectedMenu;
	public characterType selectedCharacter;
	
	// Use this for initialization
	void Start () {
		selectedCharacter = characterType.dozer;
		selectedMenu = menuType.title;
	}
}
