/// <summary>
/// Contract for the ad wrapper: banner, interstitial, rewarded video and native ads. Loads and
/// shows answer through the delegate properties; only HasInterstitial and HasVideo return directly.
/// </summary>
public interface IOGAd
{
	bool LogEnabled { get; set; }
	void Init();

	// Banner
	OGAdDelegate OnBannerLoaded { get; set; }
	OGAdDelegateFail OnBannerFailedToLoad { get; set; }
	OGAdDelegate OnBannerOpening { get; set; }
	OGAdDelegate OnBannerClosed { get; set; }
	OGAdDelegate OnBannerLeavingApplication { get; set; }
	string BannerAdUnitId { get; set; }
	void LoadBanner();
	void ShowBanner();
	void HideBanner();

	// Interstitial
	OGAdDelegate OnInterstitialLoaded { get; set; }
	OGAdDelegateFail OnInterstitialFailedToLoad { get; set; }
	OGAdDelegate OnInterstitialOpening { get; set; }
	OGAdDelegate OnInterstitialClosed { get; set; }
	OGAdDelegate OnInterstitialLeavingApplication { get; set; }
	string InterstitialAdUnitId { get; set; }
	void LoadInterstitial();
	bool HasInterstitial();
	void ShowInterstitial();

	// Video
	OGAdDelegate OnVideoLoaded { get; set; }
	OGAdDelegateFail OnVideoFailedToLoad { get; set; }
	OGAdDelegate OnVideoOpening { get; set; }
	OGAdDelegate OnVideoClosed { get; set; }
	OGAdDelegate OnVideoLeavingApplication { get; set; }
	OGAdDelegateReward OnVideoRewarded { get; set; }
	string VideoAdUnitId { get; set; }
	void LoadVideo();
	bool HasVideo();
	void ShowVideo();

	// Native
	OGAdDelegate OnNativeLoaded { get; set; }
	OGAdDelegateFail OnNativeFailedToLoad { get; set; }
	OGAdDelegate OnNativeOpening { get; set; }
	OGAdDelegate OnNativeClosed { get; set; }
	OGAdDelegate OnNativeLeavingApplication { get; set; }
	string NativeAdUnitId { get; set; }
	void LoadNative();
	void ShowNative();
	void HideNative();
}
