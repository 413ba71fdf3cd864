// Stand-in for the AdMob SDK (GoogleMobileAds): a banner view (not the real SDK); see AdView.
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class BannerView : AdView
	{
		/// <summary>
		/// Placed on screen at once, as the SDK does; loading fills it.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId, adSize, position)
		{
		}

		/// <summary>
		/// The views of this kind on screen now.
		/// </summary>
		public static List<BannerView> Showing
		{
			get { return AdEventRunner.Showing<BannerView>(); }
		}
	}
}
