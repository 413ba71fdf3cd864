namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Unknown is 0, so default(Gender) is Unknown.
	/// </summary>
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
}
