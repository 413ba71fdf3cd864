/*
 * Records GIFs from the backdoor and checks the saved file, its analytics entry and the upload to
 * storage. RecordAndSave starts, stops and saves a recording. SavedFiles then finds every .gif
 * under temporaryCachePath/GIFFiles, including subfolders.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Gif = Sdcb.SimdCodecs.Gif;

/// <summary>
/// GIF recording through the backdoor's OGGIF section, and its upload to cloud storage.
/// </summary>
public class GifTests : WorldTest
{
	/// <summary>Records for the given seconds and saves the recording from the backdoor.</summary>
	static void RecordAndSave(float seconds)
	{
		Tap("Start GIF Recording");
		Engine.Run(seconds);
		Tap("Stop GIF Recording");
		Tap("Save GIF");
		// One step lets the save finish before the caller looks for files.
		Engine.Step();
	}

	static string[] SavedFiles()
	{
		return Directory.GetFiles(Path.Combine(Application.temporaryCachePath, "GIFFiles"), "*.gif", SearchOption.AllDirectories);
	}

	[Fact]
	public void RecordStopAndSaveWritesTheGifAndItsEntry()
	{
		OpenBackdoor();

		RecordAndSave(2.5f);

		string file = Assert.Single(SavedFiles());
		string name = "001_stageorder001_stagesku003_3minutes_Backdoor";
		// The saved file sits under the user guid and a session folder inside GIFFiles.
		Assert.Equal(Path.Combine(Application.temporaryCachePath, "GIFFiles", TechMgr.Stats.db.userGuid, "Sessions001", name + ".gif"), file);
		Gif.GifInfo info = Gif.GifDecoder.ReadInfo(File.ReadAllBytes(file));
		Assert.Equal(256, info.Width);
		Assert.True(info.FrameCount > 1);
		AnalyticsAutoDB.GIFData entry = Assert.Single(TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList);
		Assert.Equal(name, entry.fileName);
		// A recording of 2.5 seconds is stored as 2 whole seconds.
		Assert.Equal(2, entry.RecordingTimeInSecond);
		Assert.Equal(0, entry.savingTimeInSecond);
		// Size is stored in MB to three decimals: the byte length divided by 1048576, then passed
		// through "F3".
		Assert.Equal(float.Parse((new FileInfo(file).Length / 1048576f).ToString("F3")), entry.fileSizeInMB);
	}

	[Fact]
	public void SecondSaveOfTheSameRecordingIsRefused()
	{
		OpenBackdoor();
		RecordAndSave(0.5f);

		Tap("Save GIF");
		// The repeat save is refused, so there is still one file and one entry.
		Engine.Run(0.5f);

		Assert.Single(SavedFiles());
		Assert.Single(TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList);
	}

	[Fact]
	public void UploadPostsEachSavedFileAndStopsAtTheTokenKey()
	{
		OpenBackdoor();
		RecordAndSave(0.5f);
		RecordAndSave(0.5f);
		var results = new List<bool>();

		TechMgr.GIF.UploadGIFsToServer(results.Add);
		Engine.Run(1f);

		// Each of the two files gets one post attempt, both report false, and both files stay on
		// disk.
		Assert.Equal(new[] { false, false }, results);
		Assert.Equal(2, Log.Count(line => line.Contains("[OGGoogleStorage].PostFile: called")));
		Assert.Equal(2, SavedFiles().Length);
		bool? emptyResult = null;
		// A post with an empty token key reports false at once, with no frame run.
		TechMgr.GoogleStorage.PostFileToServer(SavedFiles()[0], "video/gif", string.Empty, "oggif", true, (isSuccess, url) => emptyResult = isSuccess);
		Assert.False(emptyResult);
	}

	[Fact]
	public void DownloadFileUrlBuildsThePublicUrl()
	{
		StartGame();

		Assert.Equal("https://storage.googleapis.com/oggif/YOUR_ANDROID_SKU_1/a.gif", TechMgr.GoogleStorage.DownloadFileUrl("oggif", "a.gif"));
	}
}
