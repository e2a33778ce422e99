/*
 * Three-way dialog used like KSModal. waitForConfirmation shows the prompt and two option buttons,
 * polls each frame until a click handler sets hasClicked, then hides them. The choice is left in
 * opt.
 */
using UnityEngine;
using System.Collections;

public class KSModalOption : MonoBehaviour {
	
	public enum option {option1, option2, cancel};
	
	public UISprite background;
	public UILabel prompt;
	public GameObject option1;
	public GameObject option2;
	
	public option opt;
	
	private bool hasClicked;
	
	public void option1Clicked()
	{
		Debug.Log("option1 Clicked");
		opt = option.option1;
		hasClicked = true;
	}
	
	public void option2Clicked()
	{
		Debug.Log("option2 Clicked");
		opt = option.option2;
		hasClicked = true;
	}
	
	public void cancelClicked()
	{
		Debug.Log("cancel Clicked");
		opt = option.cancel;
		hasClicked = true;
	}
	
	/// <summary>
	/// Puts opt back to cancel and clears hasClicked. Without this call, the next wait would return
	/// at once with the previous choice.
	/// </summary>
	public void resetBooleans()
	{
		opt = option.cancel;
		hasClicked = false;
	}
	
	private void Load()
	{
		option1.SetActive(true);
		option2.SetActive(true);
		
		prompt.gameObject.SetActive(true);
		background.gameObject.SetActive(true);
	}
	
	private void Unload()
	{
		prompt.gameObject.SetActive(false);
		background.gameObject.SetActive(false);
		
		option1.SetActive(false);
		option2.SetActive(false);
	}
	
	public IEnumerator waitForConfirmation(string prompt_)
	{
		prompt.text = prompt_;
		Load();
		while(hasClicked == false)
			yield return 0;
		
		Unload();
	}
}
