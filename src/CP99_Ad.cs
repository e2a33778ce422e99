/*
 * Picks one of three ads at random and pays gold through the Soomla store while its own panel is
 * shown.
 */
using UnityEngine;

public class CP99_Ad : MonoBehaviour {

	private bool openAdClicked;
	public KS_ChartBoost chartBoostScript;
	
	public void OpenAd()
	{
		//Show adds after victory or failure, sometimes chartboost adds, sometimes CP99
		
		float randAdPicker = Random.Range(0.0f, 10.0f);
			
		// A roll from 0 to 10 splits about a third each: up to 3.3 gives the reward video, up to
		// 6.7 the interstitial, and anything higher this panel.
		if( randAdPicker <= 3.3f ){
			//open chartboost reward vid
			chartBoostScript.OpenRewardVideo();
		} else if( randAdPicker <= 6.7f ){
			//open chartboost interstitial
			chartBoostScript.OpenInterstitial();
		} else {
			//open CP99 ad
			gameObject.SetActive(true);
		}
		
	}
	
	void OnEnable()
	{
		// Every enable pays 150 and arms a single 250 bonus for opening the link; CloseAd resets
		// that bonus.
		Soomla.Store.StoreInventory.GiveItem("KS_Gold",150);
		openAdClicked = true;
	}
	
	public void OpenCpLink()
	{
		Application.OpenURL("http://store.steampowered.com/app/337960/");
		
		if( openAdClicked ){
			Soomla.Store.StoreInventory.GiveItem("KS_Gold",250);
			openAdClicked = false;
		}
		
		
	
	}
	
	public void CloseAd()
	{	
		openAdClicked = false;
		gameObject.SetActive(false);
	}
}
