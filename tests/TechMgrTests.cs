/*
 * Checks the plugin manager at start: it creates 19 child plugins, counts sessions and app time,
 * keeps data across restarts, builds a backdoor menu for GameMgr and the enabled plugins, and
 * posts analytics with the game's data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TechMgrTests : WorldTest
{
	[Fact]
	public void StartCreatesEveryPluginAndInitialisesCoreAndEnabledOnes()
	{
		StartGame();

		string[] children = TechMgr.Instance.transform.Cast<Transform>().Select(t => t.name).ToArray();
		Assert.Contains("~OGDatastore", children);
		Assert.Contains("~OGFirebase", children);
		// There are 19 children in all, each named with a ~ prefix like the two checked above.
		Assert.Equal(19, children.Length);
		Assert.Equal(1, TechMgr.Stats.db.numOfSessions);
		Engine.Run(2f);
		Assert.True(TechMgr.Stats.AccumAppTimeInSeconds >= 1);
	}

	[Fact]
	public void DataSavedInOneStartIsReadBackInTheNext()
	{
		StartGame();
		string guid = TechMgr.Stats.db.userGuid;
		TechMgr.Datastore.GameDb.UnlockedLevel = 7;

		// Across the restart the guid and the level set earlier are read back, and the session
		// count rises to 2.
		Restart();

		Assert.Equal(guid, TechMgr.Stats.db.userGuid);
		Assert.Equal(2, TechMgr.Stats.db.numOfSessions);
		Assert.Equal(7, TechMgr.Datastore.GameDb.UnlockedLevel);
	}

	[Fact]
	public void KnobOpensTheMenuWithASectionForGameMgrAndEachEnabledPluginAndButtonsRun()
	{
		StartGame();

		Tap("Backdoor");

		string[] titles = Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => t.StartsWith("[ ")).ToArray();
		// Section titles are the texts that start with "[ ", in menu order: GameMgr first, then
		// the enabled plugins.
		Assert.Equal(new[] { "[ GameMgr ]", "[ OGTuner ]", "[ OGAd ]", "[ OGGeoip ]", "[ OGGIF ]",
			"[ OGGoogleStorage ]", "[ OGUpgrade ]", "[ OGFacebook ]" }, titles);
		Tap("Test");
		Assert.Contains("Test", Log);
	}

	[Fact]
	public void AnalyticsPostReachesTheServerWithWhatTheGameRecorded()
	{
		StartGame();
		TechMgr.Datastore.GameDb.UnlockedLevel = 42;

		TechMgr.AnalyticsServer.PostDataToServer();
		// One step lets the post reach the server.
		Engine.Step();

		string post = Assert.Single(AnalyticsServer.AnalyticsStandInServer.Posts);
		Assert.Contains(TechMgr.Stats.db.userGuid, post);
		Assert.Contains("\"UnlockedLevel\":42", post);
	}
}
