/*
 * Shows whether one hack is switched on, and blocks the button while a clashing hack is active.
 * Both states are read from the save data's hacks list.
 */
using UnityEngine;

public class HackButton : MonoBehaviour {
	
	public Hacks hack;
	public Hacks[] incompatibleHacks;
	
	public void UpdateState()
	{
		if(SaveDataManager.saveData.hacks.Find(delegate(HackStats hackData) { return hackData.hack == hack; }).active)
		{
			GetComponent<UISprite>().spriteName = "Hacks_On";
			GetComponent<UIWidget>().height = 80;
		}
		else
		{
			GetComponent<UISprite>().spriteName = "Hacks_Off";
			GetComponent<UIWidget>().height = 64;
		}
		
		// The first active incompatible hack dims this button to 0.6 alpha and disables its
		// collider. With an empty array, alpha and collider stay as they were.
		foreach(Hacks incHack in incompatibleHacks)
		{
			if(SaveDataManager.saveData.hacks.Find(delegate(HackStats hackData) { return hackData.hack == incHack; }).active)
			{
				GetComponent<UISprite>().alpha = 0.6f;
				GetComponent<BoxCollider>().enabled = false;
				break;
			}
			else
			{
				GetComponent<UISprite>().alpha = 1;
				GetComponent<BoxCollider>().enabled = true;
			}
			
		}

	}
}
