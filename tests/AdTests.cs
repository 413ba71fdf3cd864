/*
 * Each test opens the backdoor, hooks the TechMgr.Ad events it expects, taps the named buttons and
 * lets Engine.RunUntil advance the game for up to one second until the event has fired, asserting
 * that it did; banners and native ads are checked through the static Showing collections of
 * BannerView and NativeExpressAdView.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// The ads run from the start through the backdoor's OGAd section, as a tester taps them.
/// </summary>
public class AdTests : WorldTest
{
	[Fact]
	public void InterstitialLoadsShowsAndCloses()
	{
		OpenBackdoor();
		bool loaded = false, closed = false;
		// Handlers go on before the tap, so a callback raised during the load or show is not
		// missed.
		TechMgr.Ad.OnInterstitialLoaded += () => loaded = true;
		TechMgr.Ad.OnInterstitialClosed += () => closed = true;

		Tap("Load Interstitial");
		Assert.True(Engine.RunUntil(() => loaded, 1f));
		Tap("Show Interstitial");
		Assert.True(Engine.RunUntil(() => closed, 1f));
	}

	[Fact]
	public void WatchedVideoGivesItsReward()
	{
		OpenBackdoor();
		string type = null;
		double amount = 0;
		TechMgr.Ad.OnVideoRewarded += (t, a) => { type = t; amount = a; };

		Tap("Load Video");
		Assert.True(Engine.RunUntil(() => TechMgr.Ad.HasVideo(), 1f));
		Tap("Show Video");
		Assert.True(Engine.RunUntil(() => type != null, 1f));
		Assert.Equal(RewardBasedVideoAd.RewardType, type);
		Assert.Equal(RewardBasedVideoAd.RewardAmount, amount);
	}

	[Fact]
	public void BannerShowsAndHides()
	{
		OpenBackdoor();

		Tap("Show Banner");
		Assert.Single(BannerView.Showing);
		Tap("Hide Banner");
		Assert.Empty(BannerView.Showing);
	}

	[Fact]
	public void NativeAdLoadsShowsAndHides()
	{
		OpenBackdoor();
		bool loaded = false;
		TechMgr.Ad.OnNativeLoaded += () => loaded = true;

		Tap("Load Native");
		Assert.True(Engine.RunUntil(() => loaded, 1f));
		Tap("Show Native");
		Assert.Single(NativeExpressAdView.Showing);
		Tap("Hide Native");
		Assert.Empty(NativeExpressAdView.Showing);
	}

	[Fact]
	public void VideoWithoutUnitIdFailsToLoad()
	{
		// The Android video unit id is emptied before the backdoor opens, and the load is then
		// expected to report a failure message within a second.
		OGKey.OGAdAndroidVideoUnitId = string.Empty;
		OpenBackdoor();
		string failure = null;
		TechMgr.Ad.OnVideoFailedToLoad += s => failure = s;

		Tap("Load Video");
		Assert.True(Engine.RunUntil(() => failure != null, 1f));
	}
}
