// Stand-in for the AdMob SDK (GoogleMobileAds): why a load failed (not the real SDK).
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
