/*
 * Checks AB set selection from the backdoor. At start the stored set order picks the set. Next Set
 * and Prev Set wrap around three sets and store both order and difficulty level. Get Sheet Value
 * replaces the sets with loaded ones and keeps the selected order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tuner's AB sets through the backdoor's OGTuner section.
/// </summary>
public class TunerTests : WorldTest
{
	static string NowSetText()
	{
		return Object.FindObjectsOfType<Text>().First(t => t.text.StartsWith("Now Set")).text;
	}

	[Fact]
	public void StartSelectsTheStoredSetAndNowSetShowsIt()
	{
		StartGame();
		// Order 1 is the second set, so after the restart it is B at level 2.
		TechMgr.AnalyticsServer.m_autoDb.tunerSelectedSetOrder = 1;

		Restart();
		Tap("Backdoor");

		Assert.Equal("B", TechMgr.Tuner.selectedABSet.name);
		Assert.Equal("Now Set: B, Lv: 2", NowSetText());
	}

	[Fact]
	public void NextAndPrevSetWrapAround()
	{
		StartGame();
		TechMgr.Tuner.SelectSet(2);
		Tap("Backdoor");
		AnalyticsAutoDB autoDb = TechMgr.AnalyticsServer.m_autoDb;

		// From order 2 (C), Next wraps to 0 (A, level 1); then Prev from 0 wraps back to 2 (C,
		// level 3).
		Tap("Next Set");
		Assert.Equal("Now Set: A, Lv: 1", NowSetText());
		Assert.Equal(0, autoDb.tunerSelectedSetOrder);
		Assert.Equal(1, autoDb.tunerSelectedDifficultyLevel);

		Tap("Prev Set");
		Assert.Equal("Now Set: C, Lv: 3", NowSetText());
		Assert.Equal(2, autoDb.tunerSelectedSetOrder);
		Assert.Equal(3, autoDb.tunerSelectedDifficultyLevel);
	}

	[Fact]
	public void GetSheetValueLoadsTheSheetsSets()
	{
		StartGame();
		TechMgr.Tuner.SelectSet(1);
		bool loaded = false;
		TechMgr.Tuner.OnTunerLoadedDelegate = () => loaded = true;
		Tap("Backdoor");

		Tap("Get Sheet Value");

		Assert.True(Engine.RunUntil(() => loaded, 2f));
		Assert.Equal(new[] { "SheetA", "SheetB", "SheetC" }, TechMgr.Tuner.TunerDB.ABSet.Select(s => s.name));
		// The selection keeps index 1, which now points at SheetB.
		Assert.Equal("SheetB", TechMgr.Tuner.selectedABSet.name);
	}
}
