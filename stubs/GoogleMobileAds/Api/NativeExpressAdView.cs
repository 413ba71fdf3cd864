// Stand-in for the AdMob SDK (GoogleMobileAds): a native express ad view (not the real SDK); see AdView.
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class NativeExpressAdView : AdView
	{
		/// <summary>
		/// Placed on screen at once, as the SDK does; loading fills it.
		/// </summary>
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("native ad", adUnitId, adSize, position)
		{
		}

		/// <summary>
		/// The views of this kind on screen now.
		/// </summary>
		public static List<NativeExpressAdView> Showing
		{
			get { return AdEventRunner.Showing<NativeExpressAdView>(); }
		}
	}
}
