/// <summary>
/// The rate-us prompt. Off in this game (OGKey.EnableOGRateUs), so TechMgr only creates it; its
/// delegate types are those IOGRateUs names.
/// </summary>
public class OGRateUs : BasePlugin
{
	public delegate void OnRateUsAlertShownDelegate();
	public delegate void OnRateUsAlertClosedDelegate();
	public delegate void OnRateUsTutorialClosedDelegate();
}
