/*
 * Share buttons for the victory screen, following the same login-then-share flow as SocialButtons,
 * but the message carries this run's results. OnEnable reads gold, kills and waves into strings
 * each time the panel is shown and fills twitterText with the preview. The Facebook description
 * and the Twitter post reuse those cached strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialButtons_Victory : MonoBehaviour {

	public int facebook;
	public int twitter = 1;
	public GameObject twitterMenu;
	public UILabel twitterText;
	/// <summary>
	/// These strings are cached in OnEnable so the preview, the Facebook description and the tweet
	/// all show the same numbers.
	/// </summary>
	string gold;
	WaveController waveController;
	string kills;
	string waves;
	
	void Start(){
		FacebookAndroid.setSessionLoginBehavior (FacebookSessionLoginBehavior.SSO_WITH_FALLBACK_TO_WEB);
	}

	public void OnEnable() {
		// Values are read only when the panel is enabled, so later changes appear only after it is
		// enabled again.
		gold = Globals.dickBox.player.GetComponent<Player>().gold.ToString();
		waveController = Globals.dickBox.waveController.GetComponent<WaveController>();
		kills = waveController.totalKills.ToString ();
		// Waves are counted in sets of ten, so wave 3 of set 2 gives 3 + (2 - 1) * 10 = 13.
		waves = (waveController.currentWave + ((waveController.currentWaveSet - 1) * 10)).ToString();
		twitterText.text = "I Just Vanquished " + kills + " Enemies, Completed " + waves + " Waves, and Earned "+ gold + " Gold in #KnightStrike";
	}
	
	public void SocialClick (int buttonNumber) {
		if (buttonNumber == 0) {
			if (!Globals.fbConnected) {
				FacebookAndroid.loginWithReadPermissions(new string[] {"email", "user_birthday"});
			} else {
				Dictionary<string, object> data = new Dictionary<string, object>();
				data["link"] =  "http://studio.example/#KnightStrike";
				data["name"] = "Knight Strike: Knightfall";
				data["picture"] = "http://studio.example/KS_TheGang.png";
				data["caption"] = "Liberate the Villages of Quanolio Today!!";
				data["description"] = "I Just Vanquished " + kills + " Enemies, Completed " + waves + " Waves, and Earned "+ gold + " Gold in #KnightStrike";
				FacebookAndroid.showFacebookShareDialog(data);
			}

		}else if (buttonNumber == 1) {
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
			TwitterAndroid.showLoginDialog(false);
		} else {
			// Posts the same text shown in twitterText, built from the cached values.
			TwitterAndroid.postStatusUpdate("I Just Vanquished " + kills + " Enemies, Completed " + waves + " Waves, and Earned "+ gold + " Gold in #KnightStrike");
			twitterMenu.SetActive(false);
		}
	}
	
	public void twitterCancel () {
		twitterMenu.SetActive(false);
	}
}
