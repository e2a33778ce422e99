/*
 * Awards gold for sharing to Facebook or Twitter and drives the share label's feedback. OnEnable
 * subscribes to the plugin events and OnDisable unsubscribes them. A login or session event
 * replays SocialClick on whichever SocialButtons component sits on this object, and a completed
 * post routes to MainMenuShared or VictoryShared. On the main menu scene the pay-once flags are
 * kept in save data; elsewhere fbCurrent and twCurrent last only as long as this component. Every
 * message schedules ReturnText after 5 seconds, cancelling any pending call first so only the
 * latest message's timer runs.
 */
using UnityEngine;
 using System.Collections.Generic;
 using Prime31;
 using Soomla.Store;
 
 public class SocialEvents : MonoBehaviour { 
	public UILabel shareText;

	/// <summary>
	/// Per-instance record of which network has already paid out on a non-menu scene; both start
	/// false and are never saved.
	/// </summary>
	private bool 	fbCurrent,
					twCurrent;

	/// <summary>
	/// Cached in Start; every branch compares it with the main menu scene name to choose persistent
	/// save flags or per-instance flags.
	/// </summary>
	private string currentLevel; 

	public GameObject postSuccessful;

 	void OnEnable()
	{
		FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		
		TwitterManager.loginSucceededEvent += loginSucceeded;
		TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
		TwitterManager.requestDidFailEvent += requestDidFailEvent;
	}	

	void OnDisable()    
	{
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		
		TwitterManager.loginSucceededEvent -= loginSucceeded;
		TwitterManager.requestDidFinishEvent -= requestDidFinishEvent;
		TwitterManager.requestDidFailEvent -= requestDidFailEvent;
	}

	void Start()
	{
		currentLevel = Application.loadedLevelName;

		if(currentLevel == "MainMenuRedux02")
		{
			// The label is hidden only when both networks have already paid out.
			if(SaveDataManager.saveData.settings.fbPosted && SaveDataManager.saveData.settings.twPosted)
				shareText.enabled = false;
		}
		else if(fbCurrent && twCurrent)
			shareText.enabled = false;
	}

	/// <summary>
	/// Marks Facebook as connected and replays SocialClick(0), checking the menu button component
	/// first and the victory one second.
	/// </summary>
	void sessionOpenedEvent()
	{
		Globals.fbConnected = true;


		if(GetComponent<SocialButtons>() != null)
			GetComponent<SocialButtons>().SocialClick(0);
		else if(GetComponent<SocialButtons_Victory>() != null)
			GetComponent<SocialButtons_Victory>().SocialClick(0);
	}
	

	void loginFailedEvent( P31Error error )
	{
		Globals.fbConnected = false;
	}

	void shareDialogSucceededEvent( Dictionary<string,object> dict )
	{
		// Only a completion gesture of "post" counts as shared; any other gesture goes to
		// PostFailed.
		if( dict["com.facebook.platform.extra.COMPLETION_GESTURE"].ToString() == "post" )
		{
			if(currentLevel == "MainMenuRedux02")
			{
				// The flag is saved straight after the reward, so the menu reward is paid at most
				// once across sessions.
				if(!SaveDataManager.saveData.settings.fbPosted)
				{
					MainMenuShared();
					SaveDataManager.saveData.settings.fbPosted = true;
					SaveDataManager.SaveData();
				}
				else
					AlreadyPosted();
			}
			else
			{
				if(!fbCurrent)
				{
					VictoryShared();
					fbCurrent = true;
				}
				else
					AlreadyPosted();
			}
		}
		else
		{
			PostFailed();
		}
	}
	/// <summary>
	/// A Twitter login replays SocialClick with index 1, mirroring the Facebook session handler.
	/// </summary>
	void loginSucceeded( string username )
	{
		
		if(GetComponent<SocialButtons>() != null)
			GetComponent<SocialButtons>().SocialClick(1);
		else if(GetComponent<SocialButtons_Victory>() != null)
			GetComponent<SocialButtons_Victory>().SocialClick(1);
	}


	/// <summary>
	/// Any finished Twitter request counts as a successful post; the result object is not
	/// inspected.
	/// </summary>
	void requestDidFinishEvent( object result )
	{
		if(currentLevel == "MainMenuRedux02")
		{
			if(!SaveDataManager.saveData.settings.twPosted)
			{
				MainMenuShared();
				SaveDataManager.saveData.settings.twPosted = true;
				SaveDataManager.SaveData();
			}
			else
				AlreadyPosted();
		}
		else
		{
			if(!twCurrent)
			{
				VictoryShared();
				twCurrent = true;
			}
			else
				AlreadyPosted();
		}
	}
	
	
	/// <summary>
	/// A failed Twitter request shows a retry message for 5 seconds and changes no flag.
	/// </summary>
	void requestDidFailEvent( string error )
	{
		shareText.text 		= "Post Failed. Try Again.";

		CancelInvoke();

		Invoke("ReturnText", 5.0f);
	}

	void MainMenuShared()
	{

		// Grants 5000 of the store item KS_Gold before the message appears.
		StoreInventory.GiveItem("KS_Gold", 5000);

		shareText.text 		= "Posted! Here's 5000G!";
		postSuccessful.SetActive(true);

		CancelInvoke();
		
		Invoke("ReturnText", 5.0f);
	}

	void VictoryShared()
	{
		StoreInventory.GiveItem("KS_Gold", 1000);
		
		shareText.text 		= "Posted! Here's 1000G!";
		postSuccessful.SetActive(true);
		
		CancelInvoke();
		
		Invoke("ReturnText", 5.0f);
	}

	void AlreadyPosted()
	{
		shareText.text 		= "Already Posted";

		CancelInvoke();
		
		Invoke("ReturnText", 5.0f);
	}

	void PostFailed()
	{
		shareText.text 		= "Post Failed";

		CancelInvoke();
		
		Invoke("ReturnText", 5.0f);
	}

	/// <summary>
	/// Restores the idle state: it hides the success object, then either hides the label once both
	/// networks are done or shows the current scene's share offer.
	/// </summary>
	void ReturnText()
	{
		postSuccessful.SetActive(false);

		if(currentLevel == "MainMenuRedux02")
		{
			if(SaveDataManager.saveData.settings.fbPosted && SaveDataManager.saveData.settings.twPosted)
				shareText.enabled = false;
			else
				shareText.text = "Share For 5000G!";
		}
		else
		{
			if(fbCurrent && twCurrent)
				shareText.enabled = false;
			else
				shareText.text = "Share For 1000G!";
		}
	}
  
}
