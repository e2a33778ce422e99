// Stand-in for the Chartboost ad service behind the game's KS_ChartBoost script: no ad network is
// reached; each call says which ad would show and counts it.
using UnityEngine;

public class KS_ChartBoost : MonoBehaviour
{
	public int interstitialsShown, rewardVideosShown;

	public void OpenInterstitial()
	{
		interstitialsShown++;
		Debug.Log("Chartboost: an interstitial ad would show here");
	}

	public void OpenRewardVideo()
	{
		rewardVideosShown++;
		Debug.Log("Chartboost: a rewarded video would show here");
	}
}
