using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

// Importing Ads
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class DMAD : MonoBehaviour{
	private static DMAD instance;

    [Header("MelviVio Mediation 1.0")]
    public bool isHideAds = false;
    public bool isTestAds = false;
    [Header ("Google Play IDs")]
    public string gPBannerID = "";
    public string gPInterstitialID = "";
    public string gPCrossPromoID = "";
    public string gPRewardedID = "";
    [Space(10)]
    public string bundleIdentifier = "";
    [Header ("iOS Ad IDs")]
    public string iOSBannerID = "";
    public string iOSInterstitialID = "";
    public string iOSCrossPromoID = "";
    public string iOSRewardedID = "";
    [Space(10)]
    public string iOSGameURL = "";

	[Space(10)]
    public bool showBannerOnStart = true;
    public BannerType admobBannerType = BannerType.SMART_BANNER;
	public AdPosition bannerPosition = AdPosition.Top;
	public GameAccount gameAccount = GameAccount.RenreVik_Android;

    // Admob ads
    BannerView bannerView;
    InterstitialAd interstitial;
    InterstitialAd interstitialDirect;
    RewardBasedVideoAd rewardBasedVideo;
    GameObject noAd;
    bool isInterShow, isCPShow;
    int interRetry = 0;
    int rewardedRetry = 0;
    string sceneNumber = "";

    public static DMAD Instance
    {
		get
        {
			if (instance == null){
				instance = GameObject.FindObjectOfType<DMAD> ();
				if (instance && instance.gameObject) DontDestroyOnLoad (instance.gameObject);
			} else {}

			return instance;
		}
	}

	void Awake(){
		if(instance == null){
			instance = this;
			initializeAds();
			DontDestroyOnLoad(this);
		} else {
			Debug.Log("DMAD: Instance not null");
			if(this != instance){
				Debug.Log("DMAD: != instance");
				Destroy(this.gameObject);
			} else {
				instance = this;
				initializeAds ();
				DontDestroyOnLoad(this);
			}
		}
	}

    void initializeAds()
    {
        #if !UNITY_WSA
        // On iOS the requests below use the iOS ad units.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gPBannerID = iOSBannerID;
            gPInterstitialID = iOSInterstitialID;
            gPCrossPromoID = iOSCrossPromoID;
            gPRewardedID = iOSRewardedID;
        }

        // Create instance of Rewarded Video Ad
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Add LOAD EVENT
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // Request Banner
        if(this.showBannerOnStart)
        this.RequestBanner();

        // Request Interstitial
        this.RequestInterstitial();

        // Request Cross Promotion
        this.RequestCrossPromo();

        // Request Rewarded Video
        this.RequestRewardBasedVideo();
        #endif
    }

    public void LogScreen(string title)
    {
        if(!isHideAds)
        {
        }
    }

    private void RequestBanner()
    {
        if(isTestAds)
            Debug.Log("Banner ID: " + gPBannerID);
        // Log and track event
        LogEvent("BannerReqested");

        #if !UNITY_WSA
        if(gPBannerID != "" && !isHideAds)
        {
            // Create new banner
            switch (admobBannerType) 
            {
                case BannerType.BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.Banner, bannerPosition);
                break;
                case BannerType.IAB_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.IABBanner, bannerPosition);
                break;
                case BannerType.LEADERBOARD:
                    bannerView = new BannerView(gPBannerID, AdSize.Leaderboard, bannerPosition);
                break;
                case BannerType.MEDIUM_RECTANGLE:
                    bannerView = new BannerView(gPBannerID, AdSize.MediumRectangle, bannerPosition);
                break;
                case BannerType.SMART_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.SmartBanner, bannerPosition);
                break;
            }
            

            // Register for ad events.
			bannerView.OnAdLoaded += this.HandleAdLoaded;
			bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
			bannerView.OnAdOpening += this.HandleAdOpened;
			bannerView.OnAdClosed += this.HandleAdClosed;
            bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

            // Load a banner ad.
			bannerView.LoadAd(createAdRequest());
			bannerView.Show();
        }
        #endif
    }

    public void HideBanner()
    {
    	#if !UNITY_WSA
        if(bannerView != null)
        {
        	bannerView.Destroy();
        	bannerView = null;
        }
        #endif
    }

    public void ShowBanner()
    {
        #if !UNITY_WSA
        if(bannerView != null)
        {
        	bannerView.Show();
        	DMAD.Instance.LogEvent("BannerShown");
        } else{
        	RequestBanner();
        }
        #endif
    }

    private void RequestInterstitial()
    {
        if(isTestAds)
            Debug.Log("Interstitial ID: " + gPInterstitialID);
        #if !UNITY_WSA
        if(gPInterstitialID != "")
        {
            // Create Interstitial
            interstitial = new InterstitialAd(gPInterstitialID);

            // Register for ad events.
			interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
			interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
			interstitial.OnAdOpening += this.HandleInterstitialOpened;
			interstitial.OnAdClosed += this.HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

            Debug.Log ("Request for Interstitial");
            // Load an interstitial ad.
			interstitial.LoadAd(createAdRequest());
        } else
            Debug.Log("Provide Interstitial Id");
        #endif
    }

    private void RequestCrossPromo()
    {
        if(isTestAds)
            Debug.Log("CrossPromo ID: " + gPCrossPromoID);
        #if !UNITY_WSA
        if(gPCrossPromoID != "")
        {
            // Create Interstitial
            this.interstitialDirect = new InterstitialAd(gPCrossPromoID);

            // Register for ad events.
            this.interstitialDirect.OnAdLoaded += this.HandleInterstitialLoaded;
            this.interstitialDirect.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            this.interstitialDirect.OnAdOpening += this.HandleInterstitialOpened;
            this.interstitialDirect.OnAdClosed += this.HandleInterstitialClosed;
            this.interstitialDirect.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

            // Load an interstitial ad.
            this.interstitialDirect.LoadAd(createAdRequest());

            Debug.Log("Request for CrossPromo");
        } else
            Debug.Log("Provide Cross Promotion Id");
        #endif
    }

    private void RequestRewardBasedVideo()
    {
        LogEvent("RewardedAd_Requested");
        if(isTestAds)
            Debug.Log("RewardBasedVideo ID: " + gPRewardedID);
        #if !UNITY_WSA
        if (gPRewardedID != "") {
            // Load a rewarded video ad.
            rewardBasedVideo.LoadAd(createAdRequest(), gPRewardedID);
        }
        else
            Debug.Log("Provide Rewarded Video Id");
        #endif
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        if(isTestAds)
        {
            return new AdRequest.Builder()
                    .AddTestDevice("SIMULATOR")    
                    .AddTestDevice("TEST_DEVICE_ID_1")
                    .AddTestDevice("TEST_DEVICE_ID_2")
                    .AddTestDevice("TEST_DEVICE_ID_3")
                    .Build();
        }
        else
            return new AdRequest.Builder().AddTestDevice("SIMULATOR").Build();
    }

    /// <summary>
    ///  Admob Ads
    /// </summary>
    /// GoogleMobileAds Methods

    public bool ShowInterstitial(string sceneNum)
    {
        int qType = 1;
        StartCoroutine(showAd(qType));
        LogEvent("AdRequested_Scene_" + sceneNum);
        LogEvent("AdRequested");
        this.sceneNumber = sceneNum;

        return isShowLoading();
    }

    public bool ShowCrossPromotion(string sceneNum)
    {
        int qType = RemoteSettings.GetInt("Ad_Scene_" + sceneNum, 2);

        if(qType != 0)
        {
            StartCoroutine(showAd(qType));
            LogEvent("AdRequested_Scene_" + sceneNum);
            LogEvent("AdRequested");
            this.sceneNumber = sceneNum;
        }else
            return false;

        return isShowLoading();
    }

    public void ShowRewardBasedVideo()
    {
        if(!isHideAds)
        {
        #if !UNITY_WSA
            if (this.rewardBasedVideo.IsLoaded())
            {
                this.rewardBasedVideo.Show();
                LogEvent("RewardedAdShown");
            }else
            {
                MonoBehaviour.print ("Reward based video ad is not ready yet.");
                    RequestRewardBasedVideo();
            }
        #endif
        }
    }

    private void RetryInterstitial()
    {
        if(isInterShow)
        {
            RequestInterstitial();
            isInterShow = false;
        }
        
        if(isCPShow)
        {
            RequestCrossPromo();
            isCPShow = false;
        }
    }

    public string ShowMoreFun()
    {
        string url = "";

        if (gameAccount == GameAccount.RenreVik_Android)
        {
            url = "https://play.google.com/store/search?q=renrevik";
        } else if (gameAccount == GameAccount.DorriVex_Android)
        {
            url = "https://play.google.com/store/search?q=dorrivex";
        } else if (gameAccount == GameAccount.ObleRa_Android)
        {
            url = "https://play.google.com/store/search?q=oblera";
        } else if (gameAccount == GameAccount.TelvoLio_Android)
        {
            url = "https://play.google.com/store/search?q=TelvoLio";
        } else if (gameAccount == GameAccount.Norsarex_Android)
        {
            url = "https://play.google.com/store/search?q=norsarex&c=apps";
        } else if (gameAccount == GameAccount.MelviVio_Android)
        {
            url = "https://play.google.com/store/search?q=melviVio&c=apps";
        }

        if (gameAccount == GameAccount.TelvoLio_Ios)
        {
            url = "https://itunes.apple.com/us/developer/example-developer-one/id1000000001";
        } else if (gameAccount == GameAccount.MelviVio_Ios)
        {
            url = "https://itunes.apple.com/us/developer/example-developer-two/id1000000002";
        } else if (gameAccount == GameAccount.RenreVik_Ios)
        {
            url = "https://itunes.apple.com/us/developer/example-developer-three/id1000000003";
        }

        LogEvent("MoreFunBtnPressed");
        return url;
    }

    public string ShowRateUs()
    {
        string url = "";

        url = "market://details?id=" + bundleIdentifier;
        if(Application.platform == RuntimePlatform.IPhonePlayer)
            url = iOSGameURL;

        LogEvent("RateUsBtnPressed");
        return url;
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
		MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
		MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
		MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
		MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
		MonoBehaviour.print("HandleAdLeftApplication event received");
        LogEvent("BannerClicked");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        interRetry = 0;
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        if(interRetry < 10)    
        {
            interRetry++;
            RetryInterstitial();
        }
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
        if(interRetry < 10)    
        {
            interRetry++;
            RetryInterstitial();
        }
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
        LogEvent("AdClicked_Scene_" + sceneNumber);
        LogEvent("AdClicked");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        rewardedRetry = 0;
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        if(rewardedRetry < 10)    
        {
            rewardedRetry++;
            RequestRewardBasedVideo();
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
        if(rewardedRetry < 10)    
        {
            rewardedRetry++;
            RequestRewardBasedVideo();
        }
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print("Ad HandleRewardBasedVideoRewarded event received for "+ amount.ToString() + " Test Coins" + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
        LogEvent("RewardedAdClicked");
    }

    #endregion
    
    IEnumerator showAd(int adType) 
    {
        yield return new WaitForSeconds(0.3f);

        #if !UNITY_WSA
        if (adType == 2)
        {
            if(!isHideAds && interstitialDirect != null) 
            {
                if (this.interstitialDirect.IsLoaded() )
                {
                    this.interstitialDirect.Show();
                    this.isCPShow = true;
                    LogEvent("AdShown_Scene_" + sceneNumber);
                    LogEvent("AdShown");
                } else
                {
                    MonoBehaviour.print ("Cross Promo is not ready yet.");
                    RequestCrossPromo();
                }
            }
        }
        else if (adType == 1)
        {
            if(!isHideAds && interstitial != null) 
            {
                if (this.interstitial.IsLoaded() )
                {
                    this.interstitial.Show();
                    this.isInterShow = true;
                    LogEvent("AdShown_Scene_" + sceneNumber);
                    LogEvent("AdShown");
                }
                else
                {
                    MonoBehaviour.print ("Interstitial is not ready yet.");
                    RequestInterstitial();
                }
            }
        }
        #endif
    }

    public bool isShowLoading()
    {
        int loadingActive = RemoteSettings.GetInt("IsAdLoadingActive", 1);

        if(loadingActive == 0)
            return false;
        else
            return true;
    }

    public void LogEvent(string eventString)
    {
        Analytics.CustomEvent(eventString);
    }

    public int getRateUsFrequency(){
        return RemoteSettings.GetInt("ShowRateUsAfterTimes", 4);
    }
}
