using GoogleMobileAds.Api;

/// <summary>
/// OGEngine settings: which plugins run and the ids, keys and texts they read. Fields are static
/// and settable, so a test can switch a plugin off. Ids and keys stay "YOUR_..." placeholders until
/// a build fills them in. TechMgr.Init calls SetPlatformValues before creating any plugin.
/// </summary>
public static class OGKey
{
	#region Tech switches

	public static bool EnableTechLogs = true;

	/// <summary>
	/// Master switch: with it off no optional plugin starts, whatever its own flag says.
	/// </summary>
	public static bool EnableAllTech = true;

	public static bool EnableOGAd = true;
	public static bool EnableOGFacebook = true;
	public static bool EnableOGGIF = true;
	public static bool EnableOGGoogleStorage = true;
	public static bool EnableOGGeoip = true;
	public static bool EnableOGTuner = true;
	public static bool EnableOGUpgrade = true;
	public static bool EnableOGAnalyticsServer = true;

	public static bool EnableOGBilling = false;
	public static bool EnableOGCloudData = false;
	public static bool EnableOGCrossSell = false;
	public static bool EnableOGPromotion = false;
	public static bool EnableOGRateUs = false;
	public static bool EnableOGFirebase = false;
	public static bool EnableOGFabric = false;

	#endregion

	#region App

	/// <summary>
	/// Parsed as a double by OGUpgrade, so it holds one dot at most.
	/// </summary>
	public static string AppVersion = "1.0";

	public static string AndroidPackageName = "YOUR_ANDROID_PACKAGE_NAME";
	public static string IOSAppId = "YOUR_IOS_APP_ID";

	/// <summary>
	/// Project id and build number; OGGoogleStorage files uploads under "Sku_ProjectVersionCode/".
	/// Both are set per platform by SetPlatformValues.
	/// </summary>
	public static string Sku = string.Empty;
	public static int ProjectVersionCode;

	private static string IOSSku = "YOUR_IOS_SKU";
	private static string AndroidSku = "YOUR_ANDROID_SKU";
	private static int IOSProjectVersionCode = 1;
	private static int AndroidProjectVersionCode = 1;

	#endregion

	#region OGAd

	public static string OGAdIOSBannerUnitId = "YOUR_ADMOB_IOS_BANNER_AD_UNIT_ID";
	public static string OGAdIOSInterstitialUnitId = "YOUR_ADMOB_IOS_INTERSTITIAL_AD_UNIT_ID";
	public static string OGAdIOSVideoUnitId = "YOUR_ADMOB_IOS_VIDEO_AD_UNIT_ID";
	public static string OGAdIOSNativeUnitId = "YOUR_ADMOB_IOS_NATIVE_AD_UNIT_ID";

	public static string OGAdAndroidBannerUnitId = "YOUR_ADMOB_ANDROID_BANNER_AD_UNIT_ID";
	public static string OGAdAndroidInterstitialUnitId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public static string OGAdAndroidVideoUnitId = "YOUR_ADMOB_ANDROID_VIDEO_AD_UNIT_ID";
	public static string OGAdAndroidNativeUnitId = "YOUR_ADMOB_ANDROID_NATIVE_AD_UNIT_ID";

	public static AdPosition OGAdBannerPosition = AdPosition.Bottom;
	public static AdSize OGAdNativeSize = new AdSize(320, 150);
	public static AdPosition OGAdNativePosition = AdPosition.Bottom;

	#endregion

	#region OGFacebook

	public static string FacebookAppID = "YOUR_FACEBOOK_APP_ID";
	public static string FacebookAppNamespace = "YOUR_FACEBOOK_APP_NAMESPACE";

	/// <summary>
	/// Page sizes of the friends and app request queries.
	/// </summary>
	public static int OGFacebookNumOfFriendsRequest = 100;
	public static int OGFacebookNumOfAppRequest = 50;

	#endregion

	#region OGGeoip

	public static string OGGeoipUserId = "YOUR_GEOIP_USER_ID";
	public static string OGGeoipLicenseKey = "YOUR_GEOIP_LICENSE_KEY";

	/// <summary>
	/// The GeoIP2 country web service; "me" looks up the caller's own address.
	/// </summary>
	public static string OGGeoipUrl = "https://geoip.maxmind.com/geoip/v2.1/country/me";

	#endregion

	#region OGAnalytics

	/// <summary>
	/// Where OGAnalytics posts the game's analytics data.
	/// </summary>
	public static string OGAnalyticsServerUrl = "https://analytics-server.example/api/analytics";

	#endregion

	#region OGUpgrade

	public static string OptionUpgradeTitle = "New Version";
	public static string OptionUpgradeMessage = "A new version is available. Update now?";
	public static string OptionUpgradeNegativeButton = "Later";
	public static string OptionUpgradePositiveButton = "Update";

	public static string CompulsoryUpgradeTitle = "Update Required";
	public static string CompulsoryUpgradeMessage = "This version is no longer supported. Please update to keep playing.";
	public static string CompulsoryUpgradePositiveButton = "Update";

	#endregion

	/// <summary>
	/// Picks the iOS or the Android values by OGPlatform.IsIOS.
	/// </summary>
	public static void SetPlatformValues()
	{
		if (OGPlatform.IsIOS)
		{
			Sku = IOSSku;
			ProjectVersionCode = IOSProjectVersionCode;
		}
		else
		{
			Sku = AndroidSku;
			ProjectVersionCode = AndroidProjectVersionCode;
		}
	}
}
