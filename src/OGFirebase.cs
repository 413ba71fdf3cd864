/// <summary>
/// Firebase dynamic links. Off in this game (OGKey.EnableOGFirebase), so TechMgr only creates it.
/// </summary>
public class OGFirebase : BasePlugin
{
}
