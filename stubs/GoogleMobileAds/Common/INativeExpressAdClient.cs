using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Same events and lifecycle as IBannerClient: create by position or by x and y, then load,
	/// show, hide and destroy.
	/// </summary>
	public interface INativeExpressAdClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
		void LoadAd(AdRequest request);
		void ShowNativeExpressAdView();
		void HideNativeExpressAdView();
		void DestroyNativeExpressAdView();
	}
}
