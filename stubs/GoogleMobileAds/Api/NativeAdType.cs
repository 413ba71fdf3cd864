namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		/// <summary>
		/// The only member is 0, so default(NativeAdType) is CustomTemplate.
		/// </summary>
		CustomTemplate = 0,
	}
}
