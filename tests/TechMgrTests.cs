using System.Linq;
using UnityEngine;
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
		Assert.Equal(19, children.Length);
		Assert.Equal(1, TechMgr.Stats.db.numOfSessions);
	}

	[Fact]
	public void DataSavedInOneStartIsReadBackInTheNext()
	{
		StartGame();
		string guid = TechMgr.Stats.db.userGuid;
		TechMgr.Datastore.GameDb.UnlockedLevel = 7;

		Restart();

		Assert.Equal(guid, TechMgr.Stats.db.userGuid);
		Assert.Equal(2, TechMgr.Stats.db.numOfSessions);
		Assert.Equal(7, TechMgr.Datastore.GameDb.UnlockedLevel);
	}
}
