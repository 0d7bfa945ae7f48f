/*
 * Holds the process-wide static ad settings, identifiers and counters that AdController reads and
 * updates. Per-state ad sequences are "+"-separated case numbers, and each frequency count pairs
 * with a running local counter. Three PlayerPrefs switches (consent, policies, rewarded coins
 * dialog) count as enabled when their key is missing, because they read with a default of 1. The
 * ads switch works the same way, and disableAds stores 0 so shouldDisplayAds returns false from
 * then on.
 */
using UnityEngine;


public class AdConstants  {

  /// <summary>
  /// AdController.ChangeState switches on currentState, so callers must set it before calling
  /// ChangeState.
  /// </summary>
  public enum States
    {
        OnGameOver,
        OnPlaying,
        OnBecomeActive,
        OnPause,
        OnMainMenu,
        OnMoreGames,
        OnHalfSummaryMenu,
        Default,
        OnRewarded

    }

    /// <summary>
    /// An unassigned enum field holds 0, so this starts as OnGameOver.
    /// </summary>
    public static States currentState;

    public static bool userConsentFunc()
    {
       // A missing key reads as 1, so consent counts as given until 0 is stored.
       return  (PlayerPrefs.GetInt("userConsent", 1) == 1);
    }
    public static bool shoudDisplayPolicies()
    {
        return (PlayerPrefs.GetInt("Privacy_Policy", 1) == 1);
    }
    public static bool shoudDisplayRewardedCoinsDialog()
    {
        return (PlayerPrefs.GetInt("Rewarded_CoinsDialog", 1) == 1);
    }
       
    public static int[] localAdShow = new int[] { 1, 1, 1 };
    public static int crossbannertimefromxml = 10;

    public static string applovinAppID = string.Empty;

    public static string admobAppID = string.Empty;
    public static string admobBanner = string.Empty;
    public static string admobStatic = string.Empty;
    public static string admobVideo = string.Empty;
    public static string admobRewarded = string.Empty;

    public static string unityAppID = "YOUR_UNITY_GAME_ID";
    public static string unityVideoID = "video";
    public static string unityRewardedVideoID = "rewardedVideo";
    
    public static string chartboostAppID = string.Empty;
    public static string chartboostAppSignature = string.Empty;

    public static int testCoins = 10;
    public static int adGlobalPriority = 0;
    public static string packageName = string.Empty;
    public static string crossPromotedAppLink = string.Empty;
    public static int adAfterPlay = 0;

    /// <summary>
    /// ChangeState pre-increments the matching local counter and shows an ad only when it is a
    /// multiple of the count below. For example, gameovercount 3 serves on the third, sixth and
    /// ninth game over.
    /// </summary>
    public static int mainmenucount_local = 0;
    public static int gameovercount_local = 0;
    public static int pausemenucount_local = 0;
    public static int onbecomeactivecount_local = 0;
    public static int onplayingcount_local = 0;

    /// <summary>
    /// A count of 0 turns off ads for that state, and it also keeps the modulo in ChangeState from
    /// dividing by zero.
    /// </summary>
    public static int mainmenucount = 0;
    public static int gameovercount = 0;
    public static int pausemenucount = 0;
    public static int onbecomeactivecount = 0;
    public static int onplayingcount = 0;

    /// <summary>
    /// Seconds after AdController.oldDate during which non-rewarded, non-more-games states are not
    /// served.
    /// </summary>
    public static float timeToDelayAds = 15f;
    public static int timeWhenLastAdShowed = 0;
    public static int moreGamesPreferenceItem = 0;
    public static string promotedGameLink = string.Empty;
    public static string developerAccountLink = string.Empty;
    public static bool isfirstTime = true;
    public static bool userConsent = false;


    public static int adPriorityNumber = 0;
    /// <summary>
    /// ChangeState sets this to true, and the DecideandCallAd loop runs only while it stays true.
    /// ShowAd cases 13 and 20 clear it.
    /// </summary>
    public static bool showAd = false;
    /// <summary>
    /// Marks a rewarded request so that ShowAd case 20 can report that no rewarded ad was
    /// available.
    /// </summary>
    public static bool isRewardedAd = false;
    public static bool sawRewardedAd = false;

    public static bool shouldBannerAdDisplay = false;
    public static string onBecomeActiveValues = string.Empty;
    /// <summary>
    /// Each holds a sequence such as "2+1+20" that DecideandCallAd splits and passes to ShowAd in
    /// order.
    /// </summary>
    public static string onMainMenuValues = string.Empty;
    public static string onPlayingValues = string.Empty;
    public static string onPauseValues = string.Empty;
    public static string onHalfSummaryMenuValues = string.Empty;
    public static string onGameoverValues = string.Empty;
    public static string onRewardedValues = string.Empty;
    public static string onMoreGamesValues = string.Empty;

    public static int onGameoverIsGlobalPriorityOn = 0;
    /// <summary>
    /// Both banner show methods in AdController require this to be 1 and shouldDisplayAds to be
    /// true.
    /// </summary>
    public static int shouldBannerShowInMatch = 0;
    public static bool shouldDisplayAds()
    {

        return (PlayerPrefs.GetInt("ADS_KEY", 1) == 1);
    }

    public static void disableAds()
    {
      
        // Save writes PlayerPrefs to disk right away instead of waiting for a normal quit, so the
        // opt-out persists.
        PlayerPrefs.SetInt("ADS_KEY",0);
        PlayerPrefs.Save();
    }
    public static string[] crossPromoArray = { string.Empty, string.Empty, string.Empty, string.Empty };
    public static string[] crosspromogamenamesArray = { string.Empty, string.Empty, string.Empty, string.Empty };
}
