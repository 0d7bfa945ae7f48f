/*
 * Decides whether to show an ad for AdConstants.currentState and, if so, which one; the component
 * persists across scene loads. A caller sets currentState and then calls ChangeState. ChangeState
 * gates on the ads switch or on rewarded availability, then on a delay since the app last resumed
 * and on adAfterPlay, then on per-state frequency counters. It passes the state's "+"-sequence to
 * DecideandCallAd, which hands each number to ShowAd. ShowAd maps each number to a provider
 * listener on the object tagged "UI". Rewarded outcomes reach other code through the static events
 * noRewardedVideoMethod and gaveRewardMethod.
 */
using ChartboostSDK;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;


public class AdController : MonoBehaviour
{
    public delegate void noRewardedVideo();
    /// <summary>
    /// NoRewardedAdAvailable raises this when a rewarded ad is requested but none can be shown.
    /// Subscribers are static, so they stay attached across scenes.
    /// </summary>
    public static event noRewardedVideo noRewardedVideoMethod;

    public delegate void rewardedVideoWatched();
    /// <summary>
    /// GaveReward raises this and then clears AdConstants.sawRewardedAd.
    /// </summary>
    public static event rewardedVideoWatched gaveRewardMethod;
    public GameObject crossPromotionAdsWidget;

    /// <summary>
    /// Start of the ad delay window. Awake sets it far in the past so the delay check passes from
    /// launch, and each resume from pause resets it to now.
    /// </summary>
    public DateTime oldDate;
    void Awake()
    {
        // Keeps this object alive across scene loads, so oldDate and the ad flow survive scene
        // changes.
        DontDestroyOnLoad(this);
        oldDate = DateTime.Parse("01/01/2000 00:00:00");
    }
    void Start()
    {
        StartCoroutine("Hold");
        GetComponent<FINZADSLOADMANAGER>().enabled = true;
    }

    IEnumerator Hold() {
        yield return new WaitForSeconds(2f);
    }

    public void ChangeState()
    {
        // Rewarded requests skip the ads-enabled switch but need a loaded rewarded video;
        // otherwise subscribers are told and nothing is shown.
        if (AdConstants.currentState == AdConstants.States.OnRewarded)
        {
            if (isRewardedVideoAvailable())
            { }
            else
            {
                NoRewardedAdAvailable();
                return;
              
            }
        }
        else if (AdConstants.currentState == AdConstants.States.OnMoreGames || AdConstants.shouldDisplayAds())
        {

        }
        else
        {

            return;
        }

        
        // Must be set before DecideandCallAd runs, because its loop condition reads this flag.
        AdConstants.showAd = true;
        if (AdConstants.currentState == AdConstants.States.OnHalfSummaryMenu || AdConstants.currentState == AdConstants.States.OnGameOver)
        {
            // Reaching game over or the half summary clears adAfterPlay, so the check below stops
            // blocking on it.
            AdConstants.adAfterPlay = 0;
        }
        if (AdConstants.currentState == AdConstants.States.OnRewarded || AdConstants.currentState == AdConstants.States.OnMoreGames)
        { }
        else
        {
            // Example: with timeToDelayAds 15 and a resume at time T, these states are logged
            // "NOT-SERVED:TD" until T+15s. A value of 1 in adAfterPlay is logged "NOT-SERVED:AAP"
            // instead.
            if (DateTime.Now >= oldDate.AddSeconds(AdConstants.timeToDelayAds) && AdConstants.adAfterPlay == 0)
            {
            }
            else
            {
                if (AdConstants.adAfterPlay == 1)
                {
                    AnalyticsManager.Instance.adsServed("NOT-SERVED:AAP");
                }
                else
                {

                    AnalyticsManager.Instance.adsServed("NOT-SERVED:TD");
                }
 
                return;
            }
        }

        switch (AdConstants.currentState)
        {
            case AdConstants.States.OnGameOver:
                if (AdConstants.gameovercount > 0)
                {
                    // The pre-increment makes the first call count as 1. With gameovercount 2,
                    // calls 1 to 4 serve ads on calls 2 and 4.
                    if (++AdConstants.gameovercount_local % AdConstants.gameovercount == 0)
                    {

                        DecideAd(AdConstants.onGameoverValues);
                    }
                }
                break;
            case AdConstants.States.OnHalfSummaryMenu:
                // No frequency counter applies here, so every call that passes the gates above
                // serves an ad.
                DecideAd(AdConstants.onHalfSummaryMenuValues);
                break;

            case AdConstants.States.OnPause:
                if (AdConstants.pausemenucount > 0)
                {
                    if (++AdConstants.pausemenucount_local % AdConstants.pausemenucount == 0)
                    {

                        DecideAd(AdConstants.onPauseValues);
                    }
                }
                break;

            case AdConstants.States.OnPlaying:
                if (AdConstants.onplayingcount > 0)
                {
                    if (++AdConstants.onplayingcount_local % AdConstants.onplayingcount == 0)
                    {

                        DecideAd(AdConstants.onPlayingValues);
                    }
                }
                break;
            case AdConstants.States.OnMainMenu:
                if (AdConstants.mainmenucount > 0)
                {
                    if (++AdConstants.mainmenucount_local % AdConstants.mainmenucount == 0)
                    {

                        DecideAd(AdConstants.onMainMenuValues);
                    }
                }
                break;
            case AdConstants.States.OnBecomeActive:
                if (AdConstants.onbecomeactivecount > 0)
                {
                    if (++AdConstants.onbecomeactivecount_local % AdConstants.onbecomeactivecount == 0)
                    {

                        DecideAd(AdConstants.onBecomeActiveValues);
                    }
                }
                break;
            case AdConstants.States.OnRewarded:
                // Lets ShowAd case 20 tell that this sequence came from a rewarded request.
                AdConstants.isRewardedAd = true;
                DecideAd(AdConstants.onRewardedValues);
               
                break;

               

            case AdConstants.States.OnMoreGames:
                MoreGames();
                break;
        }
    }

    private void DecideAd(string value)
    {

        DecideandCallAd(value);
    }


    public void MoreGames()
    {
        ShowMoreGames();
    }


  
    public void RequestBannerAd()
    {
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().RequestBannerAd();
    }

    public void ShowBannerAd()
    {
        if (AdConstants.shouldDisplayAds()&&AdConstants.shouldBannerShowInMatch==1)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
           
        }
    }

    public void HideBannerAd()
    {
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().HideBannerAd();
        
    }

    #region Other Banner Ads
   
    public void LoadOtherBannerAd()
    {
        AppLovin.ShowAd(-10000, -50000);
    }
    public void ShowOtherBannerAd()
    {
        if (AdConstants.shouldDisplayAds() && AdConstants.shouldBannerShowInMatch == 1)
        {
            AppLovin.ShowAd(-10000, -50000);
            
        }
    }
    public void HideOtherBannerAd()
    {
        AppLovin.HideAd();
    }
    #endregion 

    #region moregames
    public void ShowMoreGames()
    {

     
        switch (AdConstants.moreGamesPreferenceItem)
        {
            case 0:     // Nothing
                break;
            case 1:     // Developer Account
                Application.OpenURL(AdConstants.developerAccountLink);
                break;
            case 2:     // Promoted Game
                Application.OpenURL(AdConstants.promotedGameLink);
                break;
        }
    }

    #endregion

 

    #region AdCaller
    public void DecideandCallAd(string value)
    {
        // Every piece between '+' signs must be an integer, because each one goes through
        // int.Parse.
        var splitString = value.Split('+');
 
        // showAd is checked before each entry, so a case that clears it stops the rest. For
        // example, "13+2" starts the in-house dialog path and never reaches 2.
        for (int i = 0; AdConstants.showAd&&i < splitString.Length; i++)
        {

            ShowAd(int.Parse(splitString[i]));
        }
    }

    public void ShowAd(int value)
    {
        Debug.Log("ad Case " + value);
        // Numbers not listed fall through and do nothing. Every provider is reached through a
        // component on the object tagged "UI".
        switch (value)
        {
            case 0:
                AnalyticsManager.Instance.adsServed("CASE-OFF");
                break;
           
            case 1:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ApplovinAdListener>().ShowInterstitial();
                break;
            case 2:
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowStaticAd();
                break;
            case 3:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ChartboostAdListener>().ShowInterstitalAd();
                break;
           
            case 4:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ApplovinAdListener>().ShowInterstitial();
                break;
            case 5:
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowVideoAd();
                break;
            case 6:
                GameObject.FindGameObjectWithTag("UI").GetComponent<UnityAdListener>().ShowVideoAd();
                break;
            case 7:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ChartboostAdListener>().ShowVideoAd();
                break;
            case 8:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ChartboostAdListener>().ShowRewardedVideoAd();
                break;
            case 9:
                GameObject.FindGameObjectWithTag("UI").GetComponent<UnityAdListener>().ShowRewardedVideoAd();
                break;
            case 10:
                GameObject.FindGameObjectWithTag("UI").GetComponent<ApplovinAdListener>().ShowRewardedAd();
                break;
            case 11:
                break;
            case 12:
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdmobAdListener>().ShowRewardedAd();
                break;
            case 13:
                // Clears showAd so the caller's loop skips any later entries in the sequence.
                AdConstants.showAd = false;
                crossPromoNativeAdCalled();
                break;
          
            case 20:
                // Placed at the end of a rewarded sequence, 20 acts as a fallback: it fires only
                // while isRewardedAd is still true, then clears that flag and showAd.
                if (AdConstants.isRewardedAd)
                {
                    AdConstants.isRewardedAd = false;
                    AdConstants.showAd = false;
                    NoRewardedAdAvailable();
                }
                break;
            case 21:
                // Records the connectivity flag alongside the no-ads outcome.
                AnalyticsManager.Instance.adsServed("NO-ADS-"+AdloadPlistJsonData.isInternetConnected);
                break;

             case 50:
                // The widget is created only once the load flag is set; otherwise this entry does
                // nothing.
                if (AdloadPlistJsonData.WelvitroAdLoaded)
                {   
                    Instantiate(crossPromotionAdsWidget);
                    AnalyticsManager.Instance.adsServed("CROSSPROMO-ADS");
                }
                break;
        }

    }
    #endregion

    public void crossPromoNativeAdCalled()
    {
        // The callback shows the dialog only while this flag is still true when the connectivity
        // check finishes.
        waitForInternet = true;
        
        StartCoroutine(checkInternetFile((isConnected) =>
        {
            // handle connection status here
            if (isConnected)
            {
                if (waitForInternet)
                {
                    AnalyticsManager.Instance.adsServed("InHOUSE-ADS");
                    Instantiate(Resources.Load("SubMenus/CrossPromoDialog"));
                }
            }
            else
            {
                Debug.Log("Not CONNECTED... ");
            }
        }));

    }


   
    #region Check for Internet connectivity
     WWW www;
    bool waitForInternet;

    IEnumerator checkInternetFile(Action<bool> action)
    {
        // Any request error is treated as offline. The using block disposes the WWW once the
        // callback has run.
        using (www = new WWW("https://www.google.com"))
        {
            yield return www;

            if (www.error != null)
            {
                action(false);
            }
            else
            {
                action(true);
            }
        }
    }
    #endregion


    public void NoRewardedAdAvailable()
    {
        AnalyticsManager.Instance.adsServed("NO-REWARDED");
        if (noRewardedVideoMethod != null)
        {
            noRewardedVideoMethod();
        }

    }
    public void GaveReward()
    {
        if (gaveRewardMethod != null)
        {
            gaveRewardMethod();
        }
        AdConstants.sawRewardedAd = false;

    }

    public bool isRewardedVideoAvailable()
    {

        // Returns early when the device reports no network, before asking any ad SDK.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }

        else
        {
            // Any one of the four providers being ready counts as available. The Admob listener is
            // looked up on this object here, whereas ShowAd uses the object tagged "UI".
            if (Advertisement.IsReady(AdConstants.unityRewardedVideoID)
                || GetComponent<AdmobAdListener>().rewardBasedVideo.IsLoaded()
                || Chartboost.hasRewardedVideo(CBLocation.Default)
                || AppLovin.IsIncentInterstitialReady(null))
            {
                return true;
            }
            else return false;
        }
    }
    void OnApplicationPause(bool pauseStatus)
       {
        if (pauseStatus == false)
        {
            // Runs on resume (pauseStatus false) and restarts the delay window, so non-rewarded
            // ads wait timeToDelayAds seconds after returning to the app.
            oldDate = DateTime.Now;
        }

      
    }
}
