// Stand-in for the AdMob SDK (GoogleMobileAds): the event argument IAdLoaderClient names (not the
// real SDK). Nothing loads custom native ads, so it carries nothing.
using System;

namespace GoogleMobileAds.Api
{
	public class CustomNativeEventArgs : EventArgs
	{
	}
}
