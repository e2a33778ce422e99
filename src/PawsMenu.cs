/*
 * Chooses which pause-menu art to show each time the menu is enabled: the Paws object when cat
 * mode is saved as active, otherwise the two Paused objects.
 */
using UnityEngine;

public class PawsMenu : MonoBehaviour
{
	public GameObject Paused1;
	public GameObject Paused2;
	public GameObject Paws;
	
	void OnEnable()
	{
		if(SaveDataManager.saveData.hacks.Find(delegate (HackStats hackInstance) { return hackInstance.hack == Hacks.CatMode; }).active == true)
		{   
			Paused1.SetActive(false);
			Paused2.SetActive(false);
			Paws.SetActive(true);
		} 
		else 
		{
			Paused1.SetActive(true);
			Paused2.SetActive(true);
			Paws.SetActive(false); 
		} 
	}
}
