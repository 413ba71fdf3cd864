// Stand-in for the AdMob SDK (GoogleMobileAds): an ad's size in points (not the real SDK).
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		/// <summary>
		/// The standard banner, 320 x 50.
		/// </summary>
		public static readonly AdSize Banner = new AdSize(320, 50);

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }

		public int Height { get; private set; }
	}
}
