namespace GoogleMobileAds.Common
{
	public interface IMobileAdsClient
	{
		/// <summary>
		/// Takes the app id, which differs from the per-ad unit ids the ad clients use.
		/// </summary>
		void Initialize(string appId);
	}
}
