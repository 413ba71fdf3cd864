/// <summary>
/// Cross-selling of other games. Off in this game (OGKey.EnableOGCrossSell), so TechMgr only
/// creates it.
/// </summary>
public class OGCrossSell : BasePlugin
{
}
