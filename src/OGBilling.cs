/// <summary>
/// In-app billing. Off in this game (OGKey.EnableOGBilling), so TechMgr only creates it.
/// </summary>
public class OGBilling : BasePlugin
{
}
