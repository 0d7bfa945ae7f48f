using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using States = AdConstants.States;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the scene as the example does and reads what the game or a player would see: what the stand-ins
/// write out (analytics labels, ads, links), the reward events and the prefs. AdConstants, PlayerPrefs and the
/// device's reachability are static, so they are put back after each test.
/// </summary>
public class AdLayerTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor body, so this snapshot holds AdConstants as it
	/// was before OpenScene loads the settings. Dispose writes those values back.
	/// </summary>
	readonly Dictionary<FieldInfo, object> saved = typeof(AdConstants).GetFields (BindingFlags.Public | BindingFlags.Static)
		.ToDictionary (field => field, field => field.GetValue (null));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	readonly AdController controller;
	int rewards, noRewards;

	public AdLayerTests ()
	{
		// Redirected before the scene opens, so startup output is captured too until the first
		// Enter clears it.
		Console.SetOut (output);
		controller = Program.OpenScene ();
		AdController.gaveRewardMethod += CountReward;
		AdController.noRewardedVideoMethod += CountNoReward;
	}

	public void Dispose ()
	{
		AdController.gaveRewardMethod -= CountReward;
		AdController.noRewardedVideoMethod -= CountNoReward;
		// Deactivating sends OnDisable, so AdmobAdListener detaches from the shared rewarded
		// video. It also hides this object from FindGameObjectWithTag, so a later test's
		// GaveReward finds its own controller.
		controller.gameObject.SetActive (false);
		foreach (KeyValuePair<FieldInfo, object> field in saved) {
			field.Key.SetValue (null, field.Value);
		}
		// Clears every pref, so the consent, policy and coins-dialog flags read their defaults
		// again.
		PlayerPrefs.DeleteAll ();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut (console);
	}

	void CountReward ()
	{
		rewards++;
	}

	void CountNoReward ()
	{
		noRewards++;
	}

	string[] Lines ()
	{
		// Removing empty entries drops the blank line after the last newline. With no output, the
		// result is an empty array.
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Enters the state as the game does and gives the lines written meanwhile.
	/// </summary>
	string[] Enter (States state)
	{
		output.GetStringBuilder ().Clear ();
		AdConstants.currentState = state;
		controller.ChangeState ();
		return Lines ();
	}

	string[] Labels (States state)
	{
		// 11 is the length of "Analytics: ", so "Analytics: AM-STATIC" gives "AM-STATIC".
		return Enter (state).Where (line => line.StartsWith ("Analytics: ")).Select (line => line.Substring (11)).ToArray ();
	}

	string Visits (States state, int count)
	{
		string seen = "";
		for (int visit = 0; visit < count; visit++) {
			// A visit counts as "+" when it reports any label, including a not-served one.
			seen += Labels (state).Length > 0 ? "+" : "-";
		}
		return seen;
	}

	[Fact]
	public void StartingTheSceneLoadsTheSettingsAndAddsTheListeners ()
	{
		Assert.True (controller.GetComponent<FINZADSLOADMANAGER> ().enabled);
		Assert.Equal ("applovin-sdk-key", AdConstants.applovinAppID);
		Assert.Equal (2, AdConstants.gameovercount);
		Assert.Equal ("7+1+2", AdConstants.onGameoverValues);
		Assert.Equal ("https://example.com/developer", AdConstants.developerAccountLink);
		Assert.True (AdloadPlistJsonData.WelvitroAdLoaded);
		Assert.NotNull (controller.GetComponent<AdmobAdListener> ());
		Assert.NotNull (controller.GetComponent<ApplovinAdListener> ());
		Assert.NotNull (controller.GetComponent<ChartboostAdListener> ());
		Assert.NotNull (controller.GetComponent<UnityAdListener> ());
	}

	[Fact]
	public void StatesShowAnAdOnEveryNthVisit ()
	{
		// With every count set to 2, an ad comes on visits 2 and 4. OnHalfSummaryMenu has no count
		// and shows on each visit, while a count of 0 shows on none.
		AdConstants.mainmenucount = AdConstants.gameovercount = AdConstants.pausemenucount = 2;
		AdConstants.onbecomeactivecount = AdConstants.onplayingcount = 2;
		foreach (States state in new[] { States.OnMainMenu, States.OnGameOver, States.OnPause, States.OnBecomeActive, States.OnPlaying }) {
			Assert.Equal ("-+-+", Visits (state, 4));
		}
		Assert.Equal ("+++", Visits (States.OnHalfSummaryMenu, 3));
		AdConstants.gameovercount = 0;
		Assert.Equal ("--", Visits (States.OnGameOver, 2));
	}

	[Theory]
	[InlineData (0, "CASE-OFF", "ad Case 0")]
	[InlineData (1, "AL-VIDEO", "AppLovin: interstitial shown")]
	[InlineData (2, "AM-STATIC", "AdMob: interstitial admob-static shown")]
	[InlineData (3, "CB-STATIC", "Chartboost: interstitial shown")]
	[InlineData (4, "AL-VIDEO", "AppLovin: interstitial shown")]
	[InlineData (5, "AM-VIDEO", "AdMob: interstitial admob-video shown")]
	[InlineData (6, "UA-VIDEO", "Unity Ads: video shown")]
	[InlineData (7, "CB-VIDEO", "Chartboost: in-play video shown")]
	[InlineData (21, "NO-ADS-True", "ad Case 21")]
	public void EachCaseReachesItsNetworkAndFormat (int adCase, string label, string shown)
	{
		// Caches a Chartboost video ahead of time, so case 7 finds one to show.
		controller.GetComponent<ChartboostAdListener> ().LoadVideoAd ();
		// OnHalfSummaryMenu is used because it shows on every visit, so the case alone decides
		// what happens.
		AdConstants.onHalfSummaryMenuValues = adCase.ToString ();
		Assert.Equal (new[] { label }, Labels (States.OnHalfSummaryMenu));
		Assert.Contains (shown, Lines ());
	}

	[Fact]
	public void ACaseListStopsAtTheFirstAdShownAndPassesOverNetworksWithNothingReady ()
	{
		// Cases 0 and 21 report a label but show nothing, so the list goes on to 2. Case 2 shows
		// the AdMob static and stops before 1.
		AdConstants.onHalfSummaryMenuValues = "0+21+2+1";
		Assert.Equal (new[] { "CASE-OFF", "NO-ADS-True", "AM-STATIC" }, Labels (States.OnHalfSummaryMenu));
		// Ads loaded while online stay ready, so case 1 still shows. After that show nothing
		// reloads offline, so "1+2" falls through to the AdMob static, which was loaded again
		// after its earlier close.
		Application.internetReachability = NetworkReachability.NotReachable;
		AdConstants.onHalfSummaryMenuValues = "1";
		Assert.Equal (new[] { "AL-VIDEO" }, Labels (States.OnHalfSummaryMenu));
		AdConstants.onHalfSummaryMenuValues = "1+2";
		Assert.Equal (new[] { "AM-STATIC" }, Labels (States.OnHalfSummaryMenu));
	}

	[Fact]
	public void AfterResumeOnlyRewardedAndMoreGamesShowUntilTheDelayIsOver ()
	{
		// Resuming starts the delay from the settings. OnPause and OnHalfSummaryMenu then report
		// only the not-served label, while OnRewarded and OnMoreGames still act. A delay of 0 lets
		// OnPause show again.
		controller.gameObject.SendMessage ("OnApplicationPause", false);
		Assert.Equal (new[] { "NOT-SERVED:TD" }, Labels (States.OnPause));
		Assert.Equal (new[] { "NOT-SERVED:TD" }, Labels (States.OnHalfSummaryMenu));
		Assert.Contains ("CB-REWARDED", Labels (States.OnRewarded));
		Assert.Contains ("OpenURL: https://example.com/developer", Enter (States.OnMoreGames));
		AdConstants.timeToDelayAds = 0;
		Assert.Equal (new[] { "AL-VIDEO" }, Labels (States.OnPause));
	}

	[Fact]
	public void AdAfterPlayHoldsAdsUntilGameOverOrHalfSummaryClearsIt ()
	{
		// While adAfterPlay is 1, OnPause is refused. OnHalfSummaryMenu still shows and clears it,
		// so the next OnPause shows. OnGameOver also resets it to 0, even on a visit that shows
		// nothing.
		AdConstants.adAfterPlay = 1;
		Assert.Equal (new[] { "NOT-SERVED:AAP" }, Labels (States.OnPause));
		Assert.Equal (new[] { "AM-VIDEO" }, Labels (States.OnHalfSummaryMenu));
		Assert.Equal (new[] { "AL-VIDEO" }, Labels (States.OnPause));
		AdConstants.adAfterPlay = 1;
		Assert.Empty (Labels (States.OnGameOver));
		Assert.Equal (0, AdConstants.adAfterPlay);
	}

	[Fact]
	public void RemovingAdsStopsEveryAdButRewardedVideos ()
	{
		// After ads are removed, every listed state writes nothing at all, not even a label.
		AdConstants.disableAds ();
		Assert.False (AdConstants.shouldDisplayAds ());
		foreach (States state in new[] { States.OnMainMenu, States.OnPlaying, States.OnPause, States.OnGameOver, States.OnGameOver, States.OnHalfSummaryMenu, States.OnBecomeActive }) {
			Assert.Empty (Enter (state));
		}
		controller.RequestBannerAd ();
		controller.LoadOtherBannerAd ();
		// Banner loading still writes a line, so the capture is cleared to check that only the
		// show calls stay silent.
		output.GetStringBuilder ().Clear ();
		controller.ShowBannerAd ();
		controller.ShowOtherBannerAd ();
		Assert.Empty (Lines ());
		Assert.Contains ("CB-REWARDED", Labels (States.OnRewarded));
		// A rewarded video still shows and grants exactly one reward.
		Assert.Equal (1, rewards);
	}

	[Theory]
	[InlineData ("8", "Chartboost: rewarded video shown")]
	[InlineData ("9", "Unity Ads: rewardedVideo shown")]
	[InlineData ("10", "AppLovin: rewarded video shown")]
	[InlineData ("12", "AdMob: rewarded video shown")]
	[InlineData ("3", "Chartboost: interstitial shown")]
	public void ARewardedVideoGrantsExactlyOneReward (string adCase, string shown)
	{
		// The first case shows, so the list stops before 20 and no no-reward call is made. Even
		// case 3, an interstitial, counts as one reward in the rewarded state.
		AdConstants.onRewardedValues = adCase + "+20";
		Assert.Contains (shown, Enter (States.OnRewarded));
		Assert.Equal (1, rewards);
		Assert.Equal (0, noRewards);
		// An interstitial closed later, outside a rewarded flow, grants nothing more.
		AdConstants.onHalfSummaryMenuValues = "3";
		Assert.Equal (new[] { "CB-STATIC" }, Labels (States.OnHalfSummaryMenu));
		Assert.Equal (1, rewards);
	}

	[Fact]
	public void WithoutARewardedVideoThePlayerIsToldSo ()
	{
		// "11+20" ends with one NO-REWARDED label and one no-reward call. The same 20 in the
		// half-summary list reports nothing and falls through to case 2.
		AdConstants.onRewardedValues = "11+20";
		Assert.Equal (new[] { "NO-REWARDED" }, Labels (States.OnRewarded));
		Assert.Equal (1, noRewards);
		AdConstants.onHalfSummaryMenuValues = "20+2";
		Assert.Equal (new[] { "AM-STATIC" }, Labels (States.OnHalfSummaryMenu));
		Assert.Equal (1, noRewards);
		// Offline, case 8 alone also ends in NO-REWARDED, counting a second no-reward and still no
		// reward.
		Application.internetReachability = NetworkReachability.NotReachable;
		AdConstants.onRewardedValues = "8";
		Assert.Equal (new[] { "NO-REWARDED" }, Labels (States.OnRewarded));
		Assert.Equal (2, noRewards);
		Assert.Equal (0, rewards);
	}

	[Fact]
	public void MoreGamesOpensTheChosenLinkEvenWithAdsOff ()
	{
		AdConstants.disableAds ();
		// 1 opens the developer link, 2 the promoted game and 0 nothing, all while ads are
		// removed.
		AdConstants.moreGamesPreferenceItem = 1;
		Assert.Equal (new[] { "OpenURL: https://example.com/developer" }, Enter (States.OnMoreGames));
		AdConstants.moreGamesPreferenceItem = 2;
		Assert.Equal (new[] { "OpenURL: https://example.com/promoted-game" }, Enter (States.OnMoreGames));
		AdConstants.moreGamesPreferenceItem = 0;
		Assert.Empty (Enter (States.OnMoreGames));
	}

	[Fact]
	public void BannersShowOnlyWhenTheMatchAllowsThem ()
	{
		controller.RequestBannerAd ();
		controller.LoadOtherBannerAd ();
		output.GetStringBuilder ().Clear ();
		controller.ShowBannerAd ();
		controller.ShowOtherBannerAd ();
		controller.HideBannerAd ();
		controller.HideOtherBannerAd ();
		Assert.Equal (new[] { "AdMob: banner admob-banner shown", "AppLovin: banner shown", "AdMob: banner admob-banner hidden", "AppLovin: banner hidden" }, Lines ());
		// With 0, both show calls write nothing, while the hide calls above are unconditional
		// here.
		AdConstants.shouldBannerShowInMatch = 0;
		output.GetStringBuilder ().Clear ();
		controller.ShowBannerAd ();
		controller.ShowOtherBannerAd ();
		Assert.Empty (Lines ());
	}

	[Fact]
	public void CrossPromotionOpensOnlyOnlineAndOnceLoaded ()
	{
		// Online, case 13 opens the dialog and stops the list before 2. Offline, the same list
		// reports no label at all.
		AdConstants.onHalfSummaryMenuValues = "13+2";
		Assert.Equal (new[] { "InHOUSE-ADS" }, Labels (States.OnHalfSummaryMenu));
		Assert.Contains ("Instantiate: CrossPromoDialog(Clone)", Lines ());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Empty (Labels (States.OnHalfSummaryMenu));
		Assert.DoesNotContain ("Instantiate: CrossPromoDialog(Clone)", Lines ());
		// Case 50 opens the widget even offline, but only while WelvitroAdLoaded is true.
		AdConstants.onHalfSummaryMenuValues = "50";
		Assert.Equal (new[] { "CROSSPROMO-ADS" }, Labels (States.OnHalfSummaryMenu));
		Assert.Contains ("Instantiate: CrossPromoWidget(Clone)", Lines ());
		AdloadPlistJsonData.WelvitroAdLoaded = false;
		Assert.Empty (Labels (States.OnHalfSummaryMenu));
	}

	[Fact]
	public void FlagsAreOnUntilTheirKeyIsWritten ()
	{
		// Keys never written read as on. Writing 0 to each key turns its flag off.
		Assert.True (AdConstants.userConsentFunc ());
		Assert.True (AdConstants.shoudDisplayPolicies ());
		Assert.True (AdConstants.shoudDisplayRewardedCoinsDialog ());
		PlayerPrefs.SetInt ("userConsent", 0);
		PlayerPrefs.SetInt ("Privacy_Policy", 0);
		PlayerPrefs.SetInt ("Rewarded_CoinsDialog", 0);
		Assert.False (AdConstants.userConsentFunc ());
		Assert.False (AdConstants.shoudDisplayPolicies ());
		Assert.False (AdConstants.shoudDisplayRewardedCoinsDialog ());
	}

	[Fact]
	public void AcceptingTheCoinsRewardSavesTheAnswersAndLoadsTheNextScene ()
	{
		// The active scene index is static and earlier tests may have changed it, so the check is
		// relative.
		int scene = SceneManager.GetActiveScene ().buildIndex;
		CoinsRewardManager dialog = Program.OpenCoinsDialog ();
		GameObject button = new GameObject ("AcceptButton");
		// Consent is 0 only during the click, so the saved pref reads false while PrivacyPolicy
		// stays 1. It is restored at once so that other tests see the default.
		PrivacyPolicyManager.userConsent = 0;
		dialog.onClick_AcceptReward (button);
		PrivacyPolicyManager.userConsent = 1;
		bool received = LoadingScreen.CoinsRewardReceivedok;
		// Reset before any assertion, so a failed check below cannot leave the flag set for the
		// next test.
		LoadingScreen.CoinsRewardReceivedok = false;

		Assert.False (button.activeSelf);
		Assert.True (received);
		Assert.Contains ("AudioSource.Play: Coins", Lines ());
		Assert.Equal ("Collected Successfully", dialog.coinDescLabel.text);
		Assert.False (AdConstants.userConsentFunc ());
		Assert.True (AdConstants.shoudDisplayPolicies ());
		Assert.False (AdConstants.shoudDisplayRewardedCoinsDialog ());
		Assert.False (dialog.loadingScreen.activeSelf);
		Assert.False (dialog.gameObject.activeSelf);
		Assert.Equal (scene + 1, SceneManager.GetActiveScene ().buildIndex);
		// Once the reward is accepted, a newly opened dialog does not stay active.
		Assert.False (Program.OpenCoinsDialog ().gameObject.activeSelf);
	}
}
