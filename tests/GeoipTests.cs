/*
 * Checks country detection at game start. The first start asks the GeoIP server and logs the
 * country code. A restart answers from the saved GeoipDb without a new request. An empty license
 * key makes detection fail.
 */
using Geoip;
using UnityEngine;
using Xunit;

/// <summary>
/// Country detection at the start, answered by the GeoIP replacement, then from GeoipDb.
/// </summary>
public class GeoipTests : WorldTest
{
	[Fact]
	public void StartDetectsTheCountryAndTheBackdoorPrintsIt()
	{
		GeoipServer.CallerAddress = "192.0.2.7";
		StartGame();
		// For the caller address set just above, the server answers JP.
		Assert.True(Engine.RunUntil(() => Logged("Country Code JP"), 2f));

		Tap("Backdoor");
		Tap("Print GeoipDb");
		Assert.True(Logged("names.ru Япония"));
	}

	[Fact]
	public void NextStartAnswersFromGeoipDbWithNoRequest()
	{
		StartGame();
		Assert.True(Engine.RunUntil(() => Logged("Country Code US"), 2f));
		// This is the request count before the restart; the same count after it shows that no new
		// request was made.
		int requests = GeoipServer.RequestCount;
		Log.Clear();

		Restart();

		Assert.True(Logged("Country Code US"));
		Assert.Equal(requests, GeoipServer.RequestCount);
	}

	[Fact]
	public void RefusedRequestReportsFailure()
	{
		// With an empty license key the request is refused: the callback gets false, and no
		// Country Code line is logged.
		OGKey.OGGeoipLicenseKey = string.Empty;
		StartGame();
		bool? success = null;

		TechMgr.Geoip.DetectCountry((isDetectSuccess, iso_code, geoname_id, names) => success = isDetectSuccess);

		Assert.True(Engine.RunUntil(() => success != null, 2f));
		Assert.False(success.Value);
		Assert.False(TechMgr.Geoip.m_db.isDetectSuccess);
		Assert.False(Logged("Country Code"));
	}
}
