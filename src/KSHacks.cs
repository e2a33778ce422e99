/*
 * Hacks screen: ToggleHack flips the active flag on the save entry matching the pressed button.
 * Every button then re-evaluates, so on/off sprites and incompatibility dimming stay consistent.
 */
using UnityEngine;

public class KSHacks : KSMenu {
	
	public GameObject[] hackToggleButtons;
	
	public override void Load()
	{
		foreach(GameObject button in hackToggleButtons)
		{
			button.GetComponent<HackButton>().UpdateState();
		}
	}
	
	public override void Unload()
	{
		
	}
	
	public void ToggleHack(HackButton button)
	{
		SaveDataManager.saveData.hacks.Find(delegate(HackStats hackData) { return hackData.hack == button.hack; }).active = !SaveDataManager.saveData.hacks.Find(delegate(HackStats hackData) { return hackData.hack == button.hack; }).active;
		
		foreach(GameObject b in hackToggleButtons)
		{
			b.GetComponent<HackButton>().UpdateState();
		}
	}
}
