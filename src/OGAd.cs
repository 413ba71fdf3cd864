/*
 * Wraps the Google Mobile Ads Unity plugin for banner, interstitial, rewarded video and native
 * express ads in one plugin object. The object owns each SDK ad object and re-exposes that
 * object's events as delegate properties, one set per format. Init builds the banner and native
 * views up front, hidden. An interstitial is built anew on each LoadInterstitial, and the video
 * object is fetched on the first LoadVideo. All SDK objects share the private _OnAd* handlers,
 * which route an event to a format by comparing its sender with the stored fields.
 * _RegisterBackdoor adds debug buttons that load, show, swap unit IDs and toggle event logging.
 */
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds at most one live SDK object per format, in bannerView, interstitial, videoAd and nativdAd.
/// Those four fields are also the keys that the shared event handlers compare senders against, so
/// replacing a field silences the old object's events.
/// </summary>
public class OGAd : BasePlugin, IOGAd
{
    #region Banner Variable
    private BannerView bannerView;   // Banner 廣告物件
    /// <summary>
    /// Picked once, when the object is constructed: only IPhonePlayer takes the iOS key, and every
    /// other platform, including Android, takes the Android key. The interstitial, video and native
    /// defaults below follow the same rule.
    /// </summary>
    private string OGAdBannerUnitId =
        (Application.platform == RuntimePlatform.IPhonePlayer) ?
        OGKey.OGAdIOSBannerUnitId : OGKey.OGAdAndroidBannerUnitId;
    /// <summary>
    /// Empty means "not overridden yet"; the BannerAdUnitId getter replaces it with
    /// OGAdBannerUnitId on first read.
    /// </summary>
    private string bannerAdUnitId = string.Empty;
    #endregion

    #region Interstitial Variable
    private InterstitialAd interstitial;   // 插播 廣告物件
    private string OGAdInterstitialUnitId =
        (Application.platform == RuntimePlatform.IPhonePlayer) ?
        OGKey.OGAdIOSInterstitialUnitId : OGKey.OGAdAndroidInterstitialUnitId;
    private string interstitialAdUnitId = string.Empty;
    #endregion

    #region Video Variable
    private RewardBasedVideoAd videoAd;   // 影片 廣告物件
    private string OGAdVideoUnitId =
        (Application.platform == RuntimePlatform.IPhonePlayer) ?
        OGKey.OGAdIOSVideoUnitId : OGKey.OGAdAndroidVideoUnitId;
    private string videoAdUnitId = string.Empty;
    #endregion

    #region Native Variable
    private NativeExpressAdView nativdAd;  //原生 廣告物件
    private string OGAdNativeUnitId =
        (Application.platform == RuntimePlatform.IPhonePlayer) ?
        OGKey.OGAdIOSNativeUnitId : OGKey.OGAdAndroidNativeUnitId;
    private string nativdAdUnitId = string.Empty;
    #endregion

    #region Init
    /// <summary>
    /// Nothing happens at construction besides the field initialisers; SDK objects are only created
    /// by Init or the Load methods.
    /// </summary>
    public OGAd()
    {

    }

    /// <summary>
    /// Can run more than once, because each backdoor "Banner ..." or "Native ..." ID button calls
    /// it again. Each run destroys and rebuilds both the banner and the native view with whatever
    /// unit IDs are current.
    /// </summary>
    public override void Init()
    {
        // With either switch off, no views are built, so LoadBanner, ShowBanner, LoadNative and
        // the rest find null fields and do nothing.
        if (!OGKey.EnableAllTech || !OGKey.EnableOGAd)
            return;

        // In the editor the views stay null as well, so every Banner and Native call becomes a
        // silent no-op there.
        if (Application.isEditor)
            return;

        // Only banner and native are built here; the interstitial and video objects are created
        // lazily by LoadInterstitial and LoadVideo.
        BannerInit();

        NativeInit();
    }
    #endregion

    #region Public - Banner Function

    //Banner廣告 事件
    public OGAdDelegate OnBannerLoaded { get; set; }           //廣告 被成功讀取後
    public OGAdDelegateFail OnBannerFailedToLoad { get; set; } //廣告 讀取失敗時
    public OGAdDelegate OnBannerOpening { get; set; }          //廣告 被觸發時
    public OGAdDelegate OnBannerClosed { get; set; }           //使用者 對廣告的操作結束後
    public OGAdDelegate OnBannerLeavingApplication { get; set; } //對廣告的操作引導離開 App 之後

    // Banner 的 Unit ID
    public string BannerAdUnitId
    {
        get
        {
            // A null or empty override counts as unset. For example, setting BannerAdUnitId = ""
            // makes the next read store and return OGAdBannerUnitId again.
            if (string.IsNullOrEmpty(bannerAdUnitId))
            {
                bannerAdUnitId = OGAdBannerUnitId;
            }
            return bannerAdUnitId;
        }
        set
        {
            // Takes effect only when BannerInit runs next (through Init); an existing bannerView
            // keeps the ID it was built with.
            bannerAdUnitId = value;
        }
    }

    #endregion

    #region Public - Interstitial Function

    //Interstitial廣告 事件
    public OGAdDelegate OnInterstitialLoaded { get; set; }           //廣告 被成功讀取後
    public OGAdDelegateFail OnInterstitialFailedToLoad { get; set; } //廣告 讀取失敗時
    public OGAdDelegate OnInterstitialOpening { get; set; }          //廣告 被觸發時
    public OGAdDelegate OnInterstitialClosed { get; set; }           //使用者 對廣告的操作結束後
    public OGAdDelegate OnInterstitialLeavingApplication { get; set; } //對廣告的操作引導離開 App 之後

    // Interstitial 的 Unit ID
    public string InterstitialAdUnitId
    {
        get
        {
            if (string.IsNullOrEmpty(interstitialAdUnitId))
            {
                interstitialAdUnitId = OGAdInterstitialUnitId;
            }
            return interstitialAdUnitId;
        }
        set
        {
            interstitialAdUnitId = value;
        }
    }

    /// <summary>
    /// 讀取插頁廣告
    /// </summary>
    public void LoadInterstitial()
    {
        // Each call discards the previous interstitial, even a loaded one that was never shown.
        // Once the field changes, any later event from the old object no longer matches
        // `interstitial` in the handlers, so it is dropped.
        if (interstitial != null)
        {
            interstitial.Destroy();
            interstitial = null;
        }

        // With no default in OGKey and no override, the field stays null after the destroy above,
        // so HasInterstitial returns false and ShowInterstitial does nothing.
        if (string.IsNullOrEmpty(InterstitialAdUnitId))
            return;

        // 建立插頁廣告
        interstitial = new InterstitialAd(InterstitialAdUnitId);

        // Handlers are attached before LoadAd so that a quick load or failure still reaches
        // OnInterstitialLoaded or OnInterstitialFailedToLoad.
        interstitial.OnAdLoaded += _OnAdLoaded;
        interstitial.OnAdFailedToLoad += _OnAdFailedToLoad;
        interstitial.OnAdOpening += _OnAdOpening;
        interstitial.OnAdClosed += _OnAdClosed;
        interstitial.OnAdLeavingApplication += _OnAdLeavingApplication;

        // 讀取廣告
        AdRequest request = new AdRequest.Builder().Build();
        // Loading is asynchronous: success or failure arrives later through _OnAdLoaded or
        // _OnAdFailedToLoad, not as a return value.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// 是否成功讀取插頁廣告
    /// </summary>
    /// <returns></returns>
    public bool HasInterstitial()
    {
        // Stays false from the moment LoadInterstitial starts until the SDK reports the ad loaded.
        return interstitial != null && interstitial.IsLoaded();
    }

    /// <summary>
    /// 顯示插頁廣告
    /// </summary>
    public void ShowInterstitial()
    {
        // Calling this before the load finishes is silently ignored; callers should check
        // HasInterstitial or wait for OnInterstitialLoaded.
        if (interstitial == null || !interstitial.IsLoaded())
            return;

        interstitial.Show();
    }
    #endregion

    #region Public - Vidoe Function

    //Vidoe廣告 事件
    public OGAdDelegate OnVideoLoaded { get; set; }           //廣告 被成功讀取後
    public OGAdDelegateFail OnVideoFailedToLoad { get; set; } //廣告 讀取失敗時
    public OGAdDelegate OnVideoOpening { get; set; }          //廣告 被觸發時
    public OGAdDelegate OnVideoClosed { get; set; }           //使用者 對廣告的操作結束後
    public OGAdDelegate OnVideoLeavingApplication { get; set; } //對廣告的操作引導離開 App 之後
    public OGAdDelegateReward OnVideoRewarded { get; set; }     //廣告激勵時

    // video 的 Unit ID
    public string VideoAdUnitId
    {
        get
        {
            if (string.IsNullOrEmpty(videoAdUnitId))
            {
                videoAdUnitId = OGAdVideoUnitId;
            }
            return videoAdUnitId;
        }
        set
        {
            videoAdUnitId = value;
        }
    }

    /// <summary>
    /// 讀取影片
    /// </summary>
    public void LoadVideo()
    {
        // 廣告影片實體
        if (videoAd == null)
        {
            // Unlike the interstitial, the video object is the SDK's shared Instance and is never
            // destroyed. The null check guards the subscriptions so the handlers are attached only
            // once, however many times LoadVideo runs.
            videoAd = RewardBasedVideoAd.Instance;

            // 註冊事件
            videoAd.OnAdLoaded += _OnAdLoaded;
            videoAd.OnAdFailedToLoad += _OnAdFailedToLoad;
            videoAd.OnAdOpening += _OnAdOpening;
            videoAd.OnAdClosed += _OnAdClosed;
            videoAd.OnAdLeavingApplication += _OnAdLeavingApplication;
            videoAd.OnAdRewarded += _OnAdRewarded;
        }

        // 讀取廣告
        AdRequest request = new AdRequest.Builder().Build();
        // The unit ID is passed on every load, so a new VideoAdUnitId takes effect on the next
        // LoadVideo with no re-init.
        videoAd.LoadAd(request, VideoAdUnitId);
    }

    /// <summary>
    /// 是否成功讀取影片
    /// </summary>
    /// <returns></returns>
    public bool HasVideo()
    {
        // False until LoadVideo has been called at least once, because videoAd stays null until
        // then.
        return videoAd != null && videoAd.IsLoaded();
    }

    /// <summary>
    /// 顯示影片
    /// </summary>
    public void ShowVideo()
    {
        // Like ShowInterstitial, a call made before the SDK reports a loaded video is dropped
        // without any callback.
        if (videoAd == null || !videoAd.IsLoaded())
            return;

        videoAd.Show();
    }
    #endregion

    #region Public - Native Function

    //原生廣告 事件
    public OGAdDelegate OnNativeLoaded { get; set; }           //廣告 被成功讀取後
    public OGAdDelegateFail OnNativeFailedToLoad { get; set; } //廣告 讀取失敗時
    public OGAdDelegate OnNativeOpening { get; set; }          //廣告 被觸發時
    public OGAdDelegate OnNativeClosed { get; set; }           //使用者 對廣告的操作結束後
    public OGAdDelegate OnNativeLeavingApplication { get; set; } //對廣告的操作引導離開 App 之後

    // Native 的 Unit ID
    public string NativeAdUnitId
    {
        get
        {
            if (string.IsNullOrEmpty(nativdAdUnitId))
            {
                nativdAdUnitId = OGAdNativeUnitId;
            }
            return nativdAdUnitId;
        }
        set
        {
            nativdAdUnitId = value;
        }
    }

    #endregion

    #region Pravie Function 

    //================== Banner廣告 ==================
    /// <summary>
    /// 初始化广告详细参数
    /// </summary>
    private void BannerInit()
    {
        // Makes re-running Init replace the banner instead of leaving a second view on screen.
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }

        // If this returns early, bannerView stays null and every banner call after it is a no-op.
        if (string.IsNullOrEmpty(BannerAdUnitId))
            return;

        // 建立顯示Banner
        bannerView = new BannerView(BannerAdUnitId, AdSize.Banner, OGKey.OGAdBannerPosition);

        // 事件
        bannerView.OnAdLoaded += _OnAdLoaded;
        bannerView.OnAdFailedToLoad += _OnAdFailedToLoad;
        bannerView.OnAdOpening += _OnAdOpening;
        bannerView.OnAdClosed += _OnAdClosed;
        bannerView.OnAdLeavingApplication += _OnAdLeavingApplication;
      
        // Hidden straight after creation so the banner appears only after ShowBanner, even once
        // LoadBanner has filled it.
        bannerView.Hide();
    }

    /// <summary>
    /// 讀取並顯示Banner廣告
    /// </summary>
    public void LoadBanner()
    {
        // Requires BannerInit to have built the view; a fresh request is made on each call, so
        // calling again reloads the banner.
        if (bannerView != null)
        {
            // 產生banner廣告
            AdRequest request = new AdRequest.Builder().Build();
            // 讀取banner廣告
            bannerView.LoadAd(request);
        }
    }

    /// <summary>
    /// 顯示Banner廣告
    /// </summary>
    public void ShowBanner()
    {
        // Showing does not load anything: without an earlier LoadBanner the view may have nothing
        // to display.
        if (bannerView != null)
            bannerView.Show();
    }

    /// <summary>
    /// 隱藏Banner廣告
    /// </summary>
    public void HideBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }
    #endregion

    #region OnAd
    /// <summary>
    /// 成功讀取廣告
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdLoaded(object sender, EventArgs args)
    {
        // Every SDK object shares this handler, so the sender's reference decides which format's
        // delegate fires. The checks are not exclusive, but a sender matches at most one stored
        // field.
        if (sender == bannerView && OnBannerLoaded != null)
            OnBannerLoaded();

        if (sender == interstitial && OnInterstitialLoaded != null)
            OnInterstitialLoaded();

        if (sender == videoAd && OnVideoLoaded != null)
            OnVideoLoaded();
        
        if (sender == nativdAd && OnNativeLoaded != null)
            OnNativeLoaded();
    }

    /// <summary>
    /// 讀取廣告失敗
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Only the SDK's message text is passed on; the rest of AdFailedToLoadEventArgs is not
        // forwarded to the Fail delegates.
        if (sender == bannerView && OnBannerFailedToLoad != null)
            OnBannerFailedToLoad(args.Message);

        if (sender == interstitial && OnInterstitialFailedToLoad != null)
            OnInterstitialFailedToLoad(args.Message);

        if (sender == videoAd && OnVideoFailedToLoad != null)
            OnVideoFailedToLoad(args.Message);
        
        if (sender == nativdAd && OnNativeFailedToLoad != null)
            OnNativeFailedToLoad(args.Message);
    }

    /// <summary>
    /// 觸發廣告時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdOpening(object sender, EventArgs args)
    {
        // Same sender-based routing as _OnAdLoaded; the Closed and LeavingApplication handlers
        // below repeat it.
        if (sender == bannerView && OnBannerOpening != null)
            OnBannerOpening();

        if (sender == interstitial && OnInterstitialOpening != null)
            OnInterstitialOpening();

        if (sender == videoAd && OnVideoOpening != null)
            OnVideoOpening();
        
        if (sender == nativdAd && OnNativeOpening != null)
            OnNativeOpening();
    }

    /// <summary>
    /// 使用者對廣告的操作結束後
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdClosed(object sender, EventArgs args)
    {
        if (sender == bannerView && OnBannerClosed != null)
            OnBannerClosed();

        if (sender == interstitial && OnInterstitialClosed != null)
            OnInterstitialClosed();
        
        if (sender == videoAd && OnVideoClosed != null)
            OnVideoClosed();

        if (sender == nativdAd && OnNativeClosed != null)
            OnNativeClosed();
    }

    /// <summary>
    /// 對廣告的操作引導離开App後
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdLeavingApplication(object sender, EventArgs args)
    {
        if (sender == bannerView && OnBannerLeavingApplication != null)
            OnBannerLeavingApplication();

        if (sender == interstitial && OnInterstitialLeavingApplication != null)
            OnInterstitialLeavingApplication();

        if (sender == videoAd && OnVideoLeavingApplication != null)
            OnVideoLeavingApplication();
        
        if (sender == nativdAd && OnNativeLeavingApplication != null)
            OnNativeLeavingApplication();
    }

    /// <summary>
    /// 廣告激勵時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void _OnAdRewarded(object sender, Reward args)
    {
        // Only the video object raises rewards, so no other format is checked here.
        if (sender == videoAd && OnVideoRewarded != null)
        {
            //OnAdRewarded()會Dispatch事件到stage type: GoogleMobileAds.Common.Reward args.Type: Reward args.Amount: 11
            //Stage 馬上觸發, 會讓一些DialogHandler的Code在還沿著上一個DestroyImmediate的callstack往上跑的時候做將Current的Item換掉的動作
            //導致程式碼會從上一個Current的AssetFileLoader拿到其他Handler的Reward
            //如DialogRation發了100顆石英給了DialogStone 且在DialogStone被強制Destory的同時判定為有拿到錢
            //將OnAdRewarded分別在另外一直frame去handle
            //http://docs.unity3d.com/Documentation/Manual/ExecutionOrder.html
            StartCoroutine("WaitAFrameOnVideoRewarded", args);
        }
    }

    /// <summary>
    /// Started by name through StartCoroutine, so renaming this method without changing that string
    /// would silently stop rewards from being delivered.
    /// </summary>
    private IEnumerator WaitAFrameOnVideoRewarded(Reward args)
    {
        // Resumes after the current frame has finished rendering, so the reward reaches listeners
        // outside the SDK callback's call stack.
        yield return new WaitForEndOfFrame();
        // Checked again after the wait because listeners may unsubscribe during that frame; the
        // reward type and amount come from the Reward captured when the coroutine started.
        if (OnVideoRewarded != null)
            OnVideoRewarded(args.Type, args.Amount);
    }
    #endregion

    #region Native Function
    /// <summary>
    /// 初始化广告详细参数
    /// </summary>
    private void NativeInit()
    {
        // Same rebuild-on-Init pattern as BannerInit: the old native view is destroyed and
        // dropped, so its later events match no field.
        if (nativdAd != null)
        {
            nativdAd.Destroy();
            nativdAd = null;
        }

        // An empty native ID leaves nativdAd null, which makes LoadNative, ShowNative and
        // HideNative no-ops.
        if (string.IsNullOrEmpty(NativeAdUnitId))
            return;


        // 建立顯示原生廣告
        nativdAd = new NativeExpressAdView(NativeAdUnitId, OGKey.OGAdNativeSize, OGKey.OGAdNativePosition);

        // 事件
        nativdAd.OnAdLoaded += _OnAdLoaded;
        nativdAd.OnAdFailedToLoad += _OnAdFailedToLoad;
        nativdAd.OnAdOpening += _OnAdOpening;
        nativdAd.OnAdClosed += _OnAdClosed;
        nativdAd.OnAdLeavingApplication += _OnAdLeavingApplication;

        // Kept hidden until ShowNative, as with the banner.
        nativdAd.Hide();
    }

    /// <summary>
    /// 讀取並顯示原生廣告
    /// </summary>
    public void LoadNative()
    {
        // Each call sends a new request to the existing view; nothing happens if NativeInit has
        // not built it.
        if (nativdAd != null) {
            // 產生banner廣告
            AdRequest request = new AdRequest.Builder().Build();
            // 讀取banner廣告
            nativdAd.LoadAd(request);
        }
    }

    /// <summary>
    /// 顯示原生廣告
    /// </summary>
    public void ShowNative()
    {
        if (nativdAd != null)
            nativdAd.Show();
    }

    /// <summary>
    /// 隱藏原生廣告
    /// </summary>
    public void HideNative()
    {
        if (nativdAd != null)
            nativdAd.Hide();
    }
    #endregion

    #region BackDoor
    /// <summary>
    /// With ads disabled, no backdoor entries are added at all, which matches Init building
    /// nothing.
    /// </summary>
    public override void _RegisterBackdoor()
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGAd)
            return;

        TechMgr.Backdoor.AddTitle("[ OGAd ]");
        TechMgr.Backdoor.AddButton("Enable/Disable Logs", () =>
        {
            // m_logEnabled is inherited; flipping it here only adds or removes the logging
            // listeners below.
            m_logEnabled = !m_logEnabled;
            TechMgr.Backdoor.SetStatus("AdMgr Log Enabled = " + m_logEnabled);
            if (m_logEnabled)
            {
                // Removing first keeps repeated enables from stacking a second copy of each
                // logging listener.
                _RemoveCallback();
                _AddCallback();
            }
            else
            {
                _RemoveCallback();
            }
        });

        TechMgr.Backdoor.AddSpacing();
        // These buttons call the public methods directly, so in the editor, or when Init built
        // nothing, they do nothing.
        TechMgr.Backdoor.AddButton("Load Banner", LoadBanner);
        TechMgr.Backdoor.AddButton("Show Banner", ShowBanner);
        TechMgr.Backdoor.AddButton("Hide Banner", HideBanner);

        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Has Interstitial", () =>
        {
            var b = HasInterstitial();
            TechMgr.Backdoor.SetStatus("HasInterstitial " + b);
            Debug.Log("[OGAd] Has Interstitial:" + b);
        });
        TechMgr.Backdoor.AddButton("Load Interstitial", LoadInterstitial);
        TechMgr.Backdoor.AddButton("Show Interstitial", ShowInterstitial);
   
        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Has Video", () =>
        {
            var b = HasVideo();
            TechMgr.Backdoor.SetStatus("Has Video " + b);
            Debug.Log("[OGAd] Has Video:" + b);
        });
        TechMgr.Backdoor.AddButton("Load Video", LoadVideo);
        TechMgr.Backdoor.AddButton("Show Video", ShowVideo);

        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Load Native", LoadNative);
        TechMgr.Backdoor.AddButton("Show Native", ShowNative);
        TechMgr.Backdoor.AddButton("Hide Native", HideNative);

        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Banner Use OGkey ID", () =>
        {
            // Writing the backing field skips the property setter. The Init call then rebuilds the
            // banner and also the native view.
            bannerAdUnitId = OGAdBannerUnitId;
            Debug.LogFormat("[OGAd] BannerInit AdUnitId:{0} Position:{1}", BannerAdUnitId, OGKey.OGAdBannerPosition);
            // Init is needed because bannerView keeps the unit ID it was built with.
            Init();
            TechMgr.Backdoor.SetStatus("Banner Use OGkey ID");
        });

        TechMgr.Backdoor.AddButton("Banner Use Test(Google) ID", () =>
        {
            // OGPlatform.IsIOS is checked here, while the default IDs use Application.platform;
            // both choose between the iOS and Android entries.
            if (OGPlatform.IsIOS)
                bannerAdUnitId = "YOUR_GOOGLE_TEST_BANNER_IOS_AD_UNIT_ID";
            else
                bannerAdUnitId = "YOUR_GOOGLE_TEST_BANNER_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] BannerInit AdUnitId:{0} Position:{1}", BannerAdUnitId, OGKey.OGAdBannerPosition);
            Init();
            TechMgr.Backdoor.SetStatus("Banner Use Test ID");
        });

        TechMgr.Backdoor.AddButton("Banner Use Test(Facebook) ID", () =>
        {
            if (OGPlatform.IsIOS)
                bannerAdUnitId = "YOUR_FACEBOOK_TEST_BANNER_IOS_AD_UNIT_ID";
            else
                bannerAdUnitId = "YOUR_FACEBOOK_TEST_BANNER_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] BannerInit AdUnitId:{0} Position:{1}", BannerAdUnitId, OGKey.OGAdBannerPosition);
            Init();
            TechMgr.Backdoor.SetStatus("Banner Use Test ID");
        });


        // No Init call here: the new ID is used by the next LoadInterstitial, which builds a new
        // interstitial anyway.
        TechMgr.Backdoor.AddButton("Interstitial Use OGkey ID", () =>
        {
            interstitialAdUnitId = OGAdInterstitialUnitId;
            Debug.LogFormat("[OGAd] Interstitial AdUnitId:{0}", InterstitialAdUnitId);
            TechMgr.Backdoor.SetStatus("Interstitial Use OGkey ID");
        });

        TechMgr.Backdoor.AddButton("Interstitial Use Test(Google) ID", () =>
        {
            if (OGPlatform.IsIOS)
                interstitialAdUnitId = "YOUR_GOOGLE_TEST_INTERSTITIAL_IOS_AD_UNIT_ID";
            else
                interstitialAdUnitId = "YOUR_GOOGLE_TEST_INTERSTITIAL_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] Interstitial AdUnitId:{0}",  InterstitialAdUnitId);
            TechMgr.Backdoor.SetStatus("Interstitial Use Test ID");
        });

        TechMgr.Backdoor.AddButton("Interstitial Use Test(Facebook) ID", () =>
        {
            if (OGPlatform.IsIOS)
                interstitialAdUnitId = "YOUR_FACEBOOK_TEST_INTERSTITIAL_IOS_AD_UNIT_ID";
            else
                interstitialAdUnitId = "YOUR_FACEBOOK_TEST_INTERSTITIAL_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] Interstitial AdUnitId:{0}", InterstitialAdUnitId);
            TechMgr.Backdoor.SetStatus("Interstitial Use Test ID");
        });

        // As with interstitials, no re-init is needed, because LoadVideo passes VideoAdUnitId on
        // each request.
        TechMgr.Backdoor.AddButton("Vidoe Use OGkey ID", () =>
        {
            videoAdUnitId = OGAdVideoUnitId;
            Debug.LogFormat("[OGAd] Video AdUnitId:{0}", VideoAdUnitId);
            TechMgr.Backdoor.SetStatus("Video Use OGkey ID");
        });

        TechMgr.Backdoor.AddButton("Video Use Test(Google) ID", () =>
        {
            if (OGPlatform.IsIOS)
                videoAdUnitId = "YOUR_GOOGLE_TEST_VIDEO_IOS_AD_UNIT_ID";
            else
                videoAdUnitId =  "YOUR_GOOGLE_TEST_VIDEO_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] Video AdUnitId:{0}",VideoAdUnitId);
            TechMgr.Backdoor.SetStatus("Video Use Test ID");
        });

        TechMgr.Backdoor.AddButton("Native Use OGkey ID", () =>
        {
            nativdAdUnitId = OGAdNativeUnitId;
            Debug.LogFormat("[OGAd] NativeInit AdUnitId:{0} Position:{1} size:({2}, {3})", NativeAdUnitId, OGKey.OGAdNativePosition, OGKey.OGAdNativeSize.Width, OGKey.OGAdNativeSize.Height);
            // Init rebuilds both views, so the banner is also recreated, with its current ID.
            Init();
            TechMgr.Backdoor.SetStatus("Native Use OGkey ID");
        });

        TechMgr.Backdoor.AddButton("Native Use Test(Google) ID", () =>
        {
            if (OGPlatform.IsIOS)
                nativdAdUnitId = "YOUR_GOOGLE_TEST_NATIVE_IOS_AD_UNIT_ID";
            else
                nativdAdUnitId = "YOUR_GOOGLE_TEST_NATIVE_ANDROID_AD_UNIT_ID";

            Debug.LogFormat("[OGAd] NativeInit AdUnitId:{0} Position:{1} size:({2}, {3})", NativeAdUnitId, OGKey.OGAdNativePosition, OGKey.OGAdNativeSize.Width, OGKey.OGAdNativeSize.Height);
            Init();
            TechMgr.Backdoor.SetStatus("Native Use Test ID");
        });
    }   
    #endregion

    #region BackDoor Callback
    /// <summary>
    /// Removing a handler that was never added leaves the delegate unchanged, so this is harmless
    /// when logging was already off.
    /// </summary>
    private void _RemoveCallback()
    {
        OnBannerLoaded -= _OnBannerLoadedBackdoor;
        OnBannerFailedToLoad -= _OnBannerFailedToLoadBackdoor;
        OnBannerOpening -= _OnBannerOpeningBackdoor;
        OnBannerClosed -= _OnBannerClosedBackdoor;
        OnBannerLeavingApplication -= _OnBannerLeavingApplicationBackdoor;
   
        OnInterstitialLoaded -= _OnInterstitialLoadedBackdoor;
        OnInterstitialFailedToLoad -= _OnInterstitialFailedToLoadBackdoor;
        OnInterstitialOpening -= _OnInterstitialOpeningBackdoor;
        OnInterstitialClosed -= _OnInterstitialClosedBackdoor;
        OnInterstitialLeavingApplication -= _OnInterstitialLeavingApplicationBackdoor;
  
        OnVideoLoaded -= _OnVideoLoadedBackdoor;
        OnVideoFailedToLoad -= _OnVideoFailedToLoadBackdoor;
        OnVideoOpening -= _OnVideoOpeningBackdoor;
        OnVideoClosed -= _OnVideoClosedBackdoor;
        OnVideoLeavingApplication -= _OnVideoLeavingApplicationBackdoor;
        OnVideoRewarded -= _OnVideoRewardedBackdoor;

        OnNativeLoaded -= _OnNativeLoadedBackdoor;
        OnNativeFailedToLoad -= _OnNativeFailedToLoadBackdoor;
        OnNativeOpening -= _OnNativeOpeningBackdoor;
        OnNativeClosed -= _OnNativeClosedBackdoor;
        OnNativeLeavingApplication -= _OnNativeLeavingApplicationBackdoor;
    }

    /// <summary>
    /// Adds the logging listeners alongside any game listeners already attached, without replacing
    /// them.
    /// </summary>
    private void _AddCallback()
    {
        OnBannerLoaded += _OnBannerLoadedBackdoor;
        OnBannerFailedToLoad += _OnBannerFailedToLoadBackdoor;
        OnBannerOpening += _OnBannerOpeningBackdoor;
        OnBannerClosed += _OnBannerClosedBackdoor;
        OnBannerLeavingApplication += _OnBannerLeavingApplicationBackdoor;

        OnInterstitialLoaded += _OnInterstitialLoadedBackdoor;
        OnInterstitialFailedToLoad += _OnInterstitialFailedToLoadBackdoor;
        OnInterstitialOpening += _OnInterstitialOpeningBackdoor;
        OnInterstitialClosed += _OnInterstitialClosedBackdoor;
        OnInterstitialLeavingApplication += _OnInterstitialLeavingApplicationBackdoor;

        OnVideoLoaded += _OnVideoLoadedBackdoor;
        OnVideoFailedToLoad += _OnVideoFailedToLoadBackdoor;
        OnVideoOpening += _OnVideoOpeningBackdoor;
        OnVideoClosed += _OnVideoClosedBackdoor;
        OnVideoLeavingApplication += _OnVideoLeavingApplicationBackdoor;
        OnVideoRewarded += _OnVideoRewardedBackdoor;

        OnNativeLoaded += _OnNativeLoadedBackdoor;
        OnNativeFailedToLoad += _OnNativeFailedToLoadBackdoor;
        OnNativeOpening += _OnNativeOpeningBackdoor;
        OnNativeClosed += _OnNativeClosedBackdoor;
        OnNativeLeavingApplication += _OnNativeLeavingApplicationBackdoor;
    }

    /// <summary>
    /// Reads BannerAdUnitId when the event fires, so after an ID swap the log shows the current ID,
    /// which may differ from the one the view was built with.
    /// </summary>
    private void _OnBannerLoadedBackdoor()
    {
        Debug.Log("[OGAd] OnBannerLoadedBackdoor (" + BannerAdUnitId + ")");
    }

    private void _OnBannerFailedToLoadBackdoor(string failStr)
    { 
        Debug.Log("[OGAd] OnBannerFailedToLoadBackdoor:" + failStr + " (" + BannerAdUnitId + ")");
    }

    private void _OnBannerOpeningBackdoor()
    {
        Debug.Log("[OGAd] OnBannerOpeningBackdoor (" + BannerAdUnitId + ")");
    }

    private void _OnBannerClosedBackdoor()
    {       Debug.Log("[OGAd] OnBannerClosedBackdoor (" + BannerAdUnitId + ")");
    }

    private void _OnBannerLeavingApplicationBackdoor()
    {
        Debug.Log("[OGAd] OnBannerLeavingApplicationBackdoor (" + BannerAdUnitId + ")");
    }

    private void _OnInterstitialLoadedBackdoor()
    {
        Debug.Log("[OGAd] _OnInterstitialLoadedBackdoor (" + InterstitialAdUnitId + ")");
    }

    private void _OnInterstitialFailedToLoadBackdoor(string failStr)
    {
        Debug.Log("[OGAd] _OnInterstitialFailedToLoadBackdoor:" + failStr + " (" + InterstitialAdUnitId + ")");
    }

    private void _OnInterstitialOpeningBackdoor()
    {
        Debug.Log("[OGAd] _OnInterstitialOpeningBackdoor (" + InterstitialAdUnitId + ")");
    }

    private void _OnInterstitialClosedBackdoor()
    {
        Debug.Log("[OGAd] _OnInterstitialClosedBackdoor (" + InterstitialAdUnitId + ")");
    }

    private void _OnInterstitialLeavingApplicationBackdoor()
    {
        Debug.Log("[OGAd] _OnInterstitialLeavingApplicationBackdoor (" + InterstitialAdUnitId + ")");
    }

    private void _OnVideoLoadedBackdoor()
    {
        Debug.Log("[OGAd] _OnVideoLoadedBackdoor (" + VideoAdUnitId + ")");
    }

    private void _OnVideoFailedToLoadBackdoor(string failStr)
    {
        Debug.Log("[OGAd] _OnVideoFailedToLoadBackdoor:" + failStr + " (" + VideoAdUnitId + ")");
    }

    private void _OnVideoOpeningBackdoor()
    {
        Debug.Log("[OGAd] _OnVideoOpeningBackdoor (" + VideoAdUnitId + ")");
    }

    private void _OnVideoClosedBackdoor()
    {
        Debug.Log("[OGAd] _OnVideoClosedBackdoor (" + VideoAdUnitId + ")");
    }

    private void _OnVideoLeavingApplicationBackdoor()
    {
        Debug.Log("[OGAd] _OnVideoLeavingApplicationBackdoor (" + VideoAdUnitId + ")");
    }

    /// <summary>
    /// Receives the reward one frame late, through WaitAFrameOnVideoRewarded, not directly from the
    /// SDK event.
    /// </summary>
    private void _OnVideoRewardedBackdoor(string type, double amount)
    {
        Debug.Log("[OGAd] _OnVideoRewardedBackdoor: " + amount.ToString() + " " + type + " (" + VideoAdUnitId + ")");
    }

    private void _OnNativeLoadedBackdoor()
    {
        Debug.Log("[OGAd] _OnNativeLoadedBackdoor (" + NativeAdUnitId + ")");
    }

    private void _OnNativeFailedToLoadBackdoor(string failStr)
    {
        Debug.Log("[OGAd] _OnNativeFailedToLoadBackdoor:" + failStr + " (" + NativeAdUnitId + ")");
    }

    private void _OnNativeOpeningBackdoor()
    {
        Debug.Log("[OGAd] _OnNativeOpeningBackdoor (" + NativeAdUnitId + ")");
    }

    private void _OnNativeClosedBackdoor()
    {
        Debug.Log("[OGAd] _OnNativeClosedBackdoor (" + NativeAdUnitId + ")");
    }

    private void _OnNativeLeavingApplicationBackdoor()
    {
        Debug.Log("[OGAd] _OnNativeLeavingApplicationBackdoor (" + NativeAdUnitId + ")");
    }
    #endregion
}
