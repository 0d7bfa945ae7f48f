/*
 * Runs once, when AdController.Start enables it: parses AdSettings.json, copies each field
 * one-for-one into the static AdConstants, sets two flags on AdloadPlistJsonData, and only then
 * adds the listeners. That order matters because the listeners read AdConstants as soon as they
 * wake. AdmobAdListener.Awake, for example, initializes with admobAppID, so adding the listeners
 * before the copy would hand them unset IDs.
 */
using System;
using UnityEngine;

/// <summary>
/// AdController.Start enables this. The first time, it reads the settings shipped in Resources into AdConstants, then
/// adds the four network listeners to this GameObject, the one tagged "UI" on which AdController finds them.
/// </summary>
public class FINZADSLOADMANAGER : MonoBehaviour
{
	void Start ()
	{
		// If no AdSettings file exists, Resources.Load gives null, .text throws, and nothing below
		// runs. Any field missing from the JSON keeps its default: null for strings and 0 for
		// counts and the delay.
		AdloadPlistJsonData settings = JsonUtility.FromJson<AdloadPlistJsonData> (Resources.Load<TextAsset> ("AdSettings").text);

		AdConstants.applovinAppID = settings.applovinAppID;
		AdConstants.admobAppID = settings.admobAppID;
		AdConstants.admobBanner = settings.admobBanner;
		AdConstants.admobStatic = settings.admobStatic;
		AdConstants.admobVideo = settings.admobVideo;
		AdConstants.admobRewarded = settings.admobRewarded;
		AdConstants.unityAppID = settings.unityAppID;
		AdConstants.unityVideoID = settings.unityVideoID;
		AdConstants.unityRewardedVideoID = settings.unityRewardedVideoID;
		AdConstants.chartboostAppID = settings.chartboostAppID;
		AdConstants.chartboostAppSignature = settings.chartboostAppSignature;

		AdConstants.mainmenucount = settings.mainmenucount;
		AdConstants.gameovercount = settings.gameovercount;
		AdConstants.pausemenucount = settings.pausemenucount;
		AdConstants.onbecomeactivecount = settings.onbecomeactivecount;
		AdConstants.onplayingcount = settings.onplayingcount;

		AdConstants.onBecomeActiveValues = settings.onBecomeActiveValues;
		AdConstants.onMainMenuValues = settings.onMainMenuValues;
		AdConstants.onPlayingValues = settings.onPlayingValues;
		AdConstants.onPauseValues = settings.onPauseValues;
		AdConstants.onHalfSummaryMenuValues = settings.onHalfSummaryMenuValues;
		AdConstants.onGameoverValues = settings.onGameoverValues;
		AdConstants.onRewardedValues = settings.onRewardedValues;
		AdConstants.onMoreGamesValues = settings.onMoreGamesValues;

		AdConstants.timeToDelayAds = settings.timeToDelayAds;
		AdConstants.shouldBannerShowInMatch = settings.shouldBannerShowInMatch;
		AdConstants.moreGamesPreferenceItem = settings.moreGamesPreferenceItem;
		AdConstants.developerAccountLink = settings.developerAccountLink;
		AdConstants.promotedGameLink = settings.promotedGameLink;
		AdConstants.crossPromoArray = settings.crossPromoArray;
		AdConstants.crosspromogamenamesArray = settings.crosspromogamenamesArray;

		// Taken once, when the settings load; this method does not check reachability again.
		AdloadPlistJsonData.isInternetConnected = Application.internetReachability != NetworkReachability.NotReachable;
		// True when at least one link is non-empty: ["", "x"] gives true, while [""] or [] gives
		// false. A settings file without crossPromoArray leaves it null, and Array.Exists then
		// throws ArgumentNullException.
		AdloadPlistJsonData.WelvitroAdLoaded = Array.Exists (settings.crossPromoArray, link => !string.IsNullOrEmpty (link));

		// Each AddComponent wakes its listener at once, since this object is already active, so
		// the AdConstants values above must already be set.
		gameObject.AddComponent<AdmobAdListener> ();
		gameObject.AddComponent<ApplovinAdListener> ();
		gameObject.AddComponent<ChartboostAdListener> ();
		gameObject.AddComponent<UnityAdListener> ();
	}
}
