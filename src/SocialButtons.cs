/*
 * Drives the Facebook and Twitter share buttons. Button 0 logs in to Facebook, or opens a share
 * dialog with fixed text once Globals.fbConnected is true. Button 1 logs in to Twitter, or opens
 * twitterMenu, whose confirm and cancel handlers post the fixed status and close the menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialButtons : MonoBehaviour {

	public int facebook;
	public int twitter = 1;
	public GameObject twitterMenu;

	public void Awake () {
		// Both plugins are set up in Awake, which runs before Start sets the Facebook login
		// behaviour and before any click can reach SocialClick.
		FacebookAndroid.init (true);
		TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "twitterplugin");
	}

	void Start(){
		// Single sign-on is tried first, with a web login as the fallback.
		FacebookAndroid.setSessionLoginBehavior (FacebookSessionLoginBehavior.SSO_WITH_FALLBACK_TO_WEB);
	}
	
	public void SocialClick (int buttonNumber) {
		if (buttonNumber == 0){
		if (!Globals.fbConnected) {
				// This click only logs in; the share dialog opens on a later click once
				// Globals.fbConnected is true.
				FacebookAndroid.loginWithReadPermissions(new string[] {"email", "user_birthday"});
		} else {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["link"] =  "http://studio.example/#KnightStrike";
			data["name"] = "Knight Strike: Knightfall";
			data["picture"] = "http://studio.example/KS_TheGang.png";
			data["caption"] = "studio.example";
			data["description"] = "Liberate the Villages of Quanolio in #KnightStrike! Download For Free On Android Today!";
			FacebookAndroid.showFacebookShareDialog(data);
		}
		} else if (buttonNumber == 1){
			bool connected = TwitterAndroid.isLoggedIn();
			if (!connected) {
				TwitterAndroid.showLoginDialog(false);
			} else {
				twitterMenu.SetActive(true);
			}
		}
		
	}

	public void twitterConfirm () {
		bool connected = TwitterAndroid.isLoggedIn();
		if (!connected) {
			// With no session at confirm time, the login dialog is shown and the menu stays open
			// so the player can confirm again.
			TwitterAndroid.showLoginDialog(false);
		} else {
			TwitterAndroid.postStatusUpdate("Liberate the Villages of Quanolio in #KnightStrike! Download For Free On Android Today! http://studio.example/#KnightStrike");
			twitterMenu.SetActive(false);
		}
	}

	public void twitterCancel () {
		twitterMenu.SetActive(false);
	}
}
