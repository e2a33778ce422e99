/*
 * Pauses the game while a two-page tutorial is shown. Enabling saves Time.timeScale and sets it to
 * 0. The first confirm switches to the second page, and the second confirm or Escape restores the
 * saved scale and hides the tutorial.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour 
{
	int screenNumber;
	
	public GameObject tutorialTexture;
	public Material material01;
	public Material material02;
	public GameObject tutorialGO;
	
	float oldTimeScale;
	
	void OnEnable()
	{

		tutorialTexture.SetActive(true);
		tutorialTexture.renderer.material = material01;
		screenNumber = 0;
		
		oldTimeScale = Time.timeScale;
		Time.timeScale = 0;
	}
	
	public void ConfirmClicked()
	{
		print("ConfirmClicked");
		if (screenNumber == 0) {
			tutorialTexture.renderer.material = material02;
			screenNumber++;
		}
		else {
			Time.timeScale = oldTimeScale;
			tutorialTexture.SetActive(false);
			tutorialGO.SetActive(false);
		}
	}
	
	/// <summary>
	/// Update still runs while timeScale is 0, so Escape works during the pause.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) == true){
			Time.timeScale = oldTimeScale;
			this.gameObject.SetActive(false);
			tutorialTexture.SetActive(false);
		}
	}
}
