using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with its saved data in a temporary folder, and can start
/// the game as the host does.
/// </summary>
public abstract class WorldTest : IDisposable
{
	protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> Log = new List<string>();

	protected WorldTest()
	{
		Engine.Reset();
		Facebook.Unity.FBGraph.Reset();
		Device.NativeDevice.Clear();
		Application.persistentDataPath = Path.Combine(Folder, "persistent");
		Application.temporaryCachePath = Path.Combine(Folder, "cache");
		Debug.Logged += (type, text) => Log.Add(text);
	}

	/// <summary>Boots the game as the host does and runs its first frame.</summary>
	protected void StartGame()
	{
		Program.BootScene();
		Engine.Step();
	}

	/// <summary>A new start on the same saved data, as the app opening again.</summary>
	protected void Restart()
	{
		Engine.Pause(true);
		Engine.Reset();
		Debug.Logged += (type, text) => Log.Add(text);
		StartGame();
	}

	protected bool Logged(string part)
	{
		return Log.Exists(line => line.Contains(part));
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
	}
}
