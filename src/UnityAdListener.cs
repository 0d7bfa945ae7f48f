/*
 * Each show first checks that its placement is ready, then clears AdConstants.showAd and reports a
 * label to analytics. If the placement is not ready, the call does nothing and reports nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Wraps Unity Ads showing. A rewarded video watched to its end reaches the player through AdController.GaveReward.
/// </summary>
public class UnityAdListener : MonoBehaviour
{
	void Start ()
	{
		Advertisement.Initialize (AdConstants.unityAppID);
	}

	public void ShowVideoAd ()
	{
		if (Advertisement.IsReady (AdConstants.unityVideoID)) {
			AdConstants.showAd = false;
			Advertisement.Show (AdConstants.unityVideoID);
			AnalyticsManager.Instance.adsServed ("UA-VIDEO");
		}
	}

	public void ShowRewardedVideoAd ()
	{
		if (Advertisement.IsReady (AdConstants.unityRewardedVideoID)) {
			AdConstants.showAd = false;
			// Only this show passes a callback, so a plain video never grants a reward.
			Advertisement.Show (AdConstants.unityRewardedVideoID, new ShowOptions { resultCallback = HandleShowResult });
			AnalyticsManager.Instance.adsServed ("UA-REWARDED");
		}
	}

	void HandleShowResult (ShowResult result)
	{
		// A Skipped or Failed result grants nothing.
		if (result == ShowResult.Finished) {
			AdConstants.sawRewardedAd = true;
			AdConstants.isRewardedAd = false;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().GaveReward();
		}
	}
}
