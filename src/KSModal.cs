/*
 * Yes/no dialog: waitForConfirmation shows the prompt and yields every frame until confirmClicked
 * or cancelClicked sets hasClicked, then hides itself. The caller then reads confirmAction.
 */
using UnityEngine;
using System.Collections;

public class KSModal : MonoBehaviour {
	
	public UISprite background;
	public UILabel prompt;
	public GameObject confirm;
	public GameObject cancel;
	
	public bool confirmAction;
	
	private bool hasClicked;
	
	public void confirmClicked()
	{
		Debug.Log ("confirm Clicked");
		confirmAction = true;
		hasClicked = true;
	}
	
	public void cancelClicked()
	{
		Debug.Log ("cancel Clicked");
		confirmAction = false;
		hasClicked = true;
	}
	
	/// <summary>
	/// Callers must call this after reading the result, because hasClicked stays true and would end
	/// the next wait at once.
	/// </summary>
	public void resetBooleans()
	{
		confirmAction = false;
		hasClicked = false;
	}
	
	private void Load()
	{
		confirm.SetActive(true);
		cancel.SetActive(true);
		
		prompt.gameObject.SetActive(true);
		background.gameObject.SetActive(true);
	}
	
	private void Unload()
	{
		prompt.gameObject.SetActive(false);
		background.gameObject.SetActive(false);
		
		confirm.SetActive(false);
		cancel.SetActive(false);
	}
	
	public IEnumerator waitForConfirmation(string prompt_)
	{
		prompt.text = prompt_;
		Load();
		while(! hasClicked)
			yield return 0;
		
		Unload();
	}
}
