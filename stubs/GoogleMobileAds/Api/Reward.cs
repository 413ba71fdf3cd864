// Stand-in for the AdMob SDK (GoogleMobileAds): what a rewarded video grants (not the real SDK).
using System;

namespace GoogleMobileAds.Api
{
	public class Reward : EventArgs
	{
		public string Type { get; set; }

		public double Amount { get; set; }
	}
}
