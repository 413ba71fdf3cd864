/// <summary>
/// Values the plugins read from OGRemote, with their bundled defaults. The latest versions equal
/// OGKey.AppVersion and the compulsory lists are empty ("{}", see OGTechUtil.ConvertStringtoDoubleArray),
/// so OGUpgrade shows no prompt until a backdoor button changes them.
/// </summary>
public class RemoteConfig
{
	public string OGUpgradeAndroidLatestAppVersion = OGKey.AppVersion;
	public string OGUpgradeIOSLatestAppVersion = OGKey.AppVersion;
	public string OGUpgradeAndroidCompulsoryUpgradeAppVersion = "{}";
	public string OGUpgradeIOSCompulsoryUpgradeAppVersion = "{}";

	/// <summary>
	/// OGFacebook asks for the player's profile again once this many hours have passed.
	/// </summary>
	public double OGFacebookRequestMeGapInHours = 24;
}
