/// <summary>
/// The ad settings as read from the settings file, Resources/AdSettings.json. Each field has the name of the
/// AdConstants field that FINZADSLOADMANAGER copies it into.
/// </summary>
public class AdloadPlistJsonData
{
	public static bool isInternetConnected;
	/// <summary>
	/// True once the settings hold cross-promotion entries; ad case 50 shows the widget only then.
	/// </summary>
	public static bool WelvitroAdLoaded;

	public string applovinAppID, admobAppID, admobBanner, admobStatic, admobVideo, admobRewarded;
	public string unityAppID, unityVideoID, unityRewardedVideoID, chartboostAppID, chartboostAppSignature;
	public int mainmenucount, gameovercount, pausemenucount, onbecomeactivecount, onplayingcount;
	public string onBecomeActiveValues, onMainMenuValues, onPlayingValues, onPauseValues;
	public string onHalfSummaryMenuValues, onGameoverValues, onRewardedValues, onMoreGamesValues;
	public float timeToDelayAds;
	public int shouldBannerShowInMatch, moreGamesPreferenceItem;
	public string developerAccountLink, promotedGameLink;
	public string[] crossPromoArray, crosspromogamenamesArray;
}
