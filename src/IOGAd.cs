/// <summary>
/// Contract for the ad wrapper. Nothing is called through it.
/// </summary>
public interface IOGAd
{
}
