/*
 * Checks the upgrade prompts. The optional check compares the latest version in remote config with
 * the current one and offers Later and Update. The compulsory check matches the current version
 * against a braced list and offers only Update. Resume runs only the compulsory check. Update
 * opens the store page, and versions read the same in every culture.
 */
using System.Globalization;
using System.Linq;
using Device;
using UnityEngine;
using Xunit;

/// <summary>
/// The upgrade prompts at the start, on resume and through the backdoor's OGUpgrade section.
/// </summary>
public class UpgradeTests : WorldTest
{
	/// <summary>
	/// The store page that every Update tap is expected to open.
	/// </summary>
	const string Store = "market://details?id=YOUR_ANDROID_PACKAGE_NAME";

	/// <summary>The user taps a button of the alert on screen.</summary>
	static void TapAlert(string label)
	{
		Assert.True(NativeDevice.Tap(label));
		// One step lets the alert's button handler run.
		Engine.Step();
	}

	[Fact]
	public void ShippedValuesShowNoPrompt()
	{
		StartGame();
		Engine.Run(0.5f);

		// With the shipped values, current and latest are both 1.0 and the compulsory list is
		// empty, as the Print Check Info test shows.
		Assert.Empty(NativeDevice.OpenAlerts);
		Assert.False(Logged("[Device] Alert"));
	}

	[Fact]
	public void NewerLatestVersionShowsTheOptionalAlert()
	{
		OpenBackdoor();
		Tap("Change Latest App Version to 2");

		Tap("Check Option Upgrade");
		Assert.Equal(new[] { "Later", "Update" }, NativeDevice.OpenAlerts.Single().Buttons);
		TapAlert("Update");
		Assert.Equal(new[] { Store }, NativeDevice.StoreOpenings);

		Tap("Check Option Upgrade");
		// Later closes the alert and opens the store no second time.
		TapAlert("Later");
		Assert.Empty(NativeDevice.OpenAlerts);
		Assert.Single(NativeDevice.StoreOpenings);
	}

	[Fact]
	public void CompulsoryVersionEqualToCurrentShowsTheCompulsoryAlert()
	{
		OpenBackdoor();
		// The braced list holds 2.0, and the current version becomes 2.0 too, so the compulsory
		// alert shows.
		Tap("Change Compulsory Upgrade App Version to {2.0}");
		Tap("Change Current AppVersion to 2.0");

		Tap("Check Compulsory Upgrade");
		Assert.Equal(OGKey.CompulsoryUpgradeTitle, NativeDevice.OpenAlerts.Single().Title);
		TapAlert("Update");

		Assert.Equal(new[] { Store }, NativeDevice.StoreOpenings);
	}

	[Fact]
	public void ResumeRunsOnlyTheCompulsoryCheck()
	{
		StartGame();
		TechMgr.Remote.Config.OGUpgradeAndroidLatestAppVersion = "2.0";
		Engine.Pause(true);
		// A pause and resume runs only the compulsory check, so a newer latest version shows
		// nothing.
		Engine.Pause(false);
		Assert.Empty(NativeDevice.OpenAlerts);

		TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion = "{1.0}";
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Equal(OGKey.CompulsoryUpgradeTitle, NativeDevice.OpenAlerts.Single().Title);
	}

	[Fact]
	public void VersionsReadAlikeInEveryLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // the dot groups digits there: "0.95" would be 95
		try
		{
			OpenBackdoor();
			TechMgr.Remote.Config.OGUpgradeAndroidLatestAppVersion = "0.95";
			// 0.95 is below the current 1.0, so no optional alert shows; {1} matches 1.0, so the
			// compulsory alert does.
			TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion = "{1}";
			Tap("Check Option Upgrade");
			Assert.Empty(NativeDevice.OpenAlerts);
			Tap("Check Compulsory Upgrade");
			Assert.Equal(OGKey.CompulsoryUpgradeTitle, NativeDevice.OpenAlerts.Single().Title);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AThreePartVersionMatchesNoCompulsoryOne()
	{
		// The three-part current version does not match {1.2}, and the check logs no
		// FormatException.
		OGKey.AppVersion = "1.2.3";
		StartGame();
		TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion = "{1.2}";
		Engine.Pause(true);
		Engine.Pause(false);

		Assert.Empty(NativeDevice.OpenAlerts);
		Assert.DoesNotContain(Log, line => line.StartsWith("System.FormatException")); // none thrown out of the check
	}

	[Fact]
	public void PrintCheckInfoPrintsTheCheck()
	{
		OpenBackdoor();

		Tap("Print Check Info");

		// The three printed lines are the current version, the latest version and the compulsory
		// list, which here is empty braces.
		Assert.True(Logged("Current Version:1.0\nlatest App Version:1.0\ncompulsory Upgrade App Version:{}"));
	}
}
