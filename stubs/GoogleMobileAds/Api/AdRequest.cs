// Stand-in for the AdMob SDK (GoogleMobileAds): the ad request (not the real SDK). The stand-in
// serves every request alike, so a request carries nothing.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		private AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
