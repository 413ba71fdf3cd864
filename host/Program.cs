// The start: does Unity's part and no more. It builds the boot scene as Unity would load it (a
// GameMgr object with its Audios and Scenes children wired, blank placeholder clips, and an OGRoot
// object), runs the frame loop for N seconds of game time, and delivers each --tap LABEL in order
// to the Button whose Text reads LABEL. The log goes to standard output.
//   dotnet run --project host -- [--seconds N] [--tap LABEL]...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float TapWaitSeconds = 5f;

	static int Main(string[] args)
	{
		float seconds = 10f;
		var taps = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seconds" && i + 1 < args.Length) seconds = float.Parse(args[++i], CultureInfo.InvariantCulture);
			else if (args[i] == "--tap" && i + 1 < args.Length) taps.Add(args[++i]);
			else
			{
				Console.Error.WriteLine("usage: host [--seconds N] [--tap LABEL]...");
				return 2;
			}
		}

		Engine.Reset();
		// The device's user as the Facebook stand-in knows them: the player and two friends.
		Facebook.Unity.FBGraph.SeedPlayer("100001", "Player");
		Facebook.Unity.FBGraph.SeedFriend("100002", "Friend A");
		Facebook.Unity.FBGraph.SeedFriend("100003", "Friend B", false);
		float end = Time.unscaledTime + seconds;
		BootScene();
		Engine.Step();
		foreach (string label in taps)
		{
			// A button of the game's UI, else one of a device alert (or the keyboard's Done).
			Button button = null;
			bool tapped = Engine.RunUntil(() => (button = FindButton(label)) != null || Device.NativeDevice.Tap(label), TapWaitSeconds);
			Console.WriteLine(tapped ? "[host] tap \"" + label + "\"" : "[host] no button reads \"" + label + "\"");
			try
			{
				if (button != null) button.onClick.Invoke();
			}
			catch (Exception e)
			{
				// As Unity's event system does, an exception in a tap's handler is logged and the loop goes on.
				Debug.LogException(e);
			}
			Engine.Step();
		}
		while (Time.unscaledTime < end) Engine.Step();
		Engine.Pause(true);
		return 0;
	}

	/// <summary>The boot scene: GameMgr with Audios and Scenes children, then OGRoot, whose Awake starts the game.</summary>
	public static void BootScene()
	{
		var gameMgr = new GameObject("GameMgr");
		var audios = new GameObject("Audios");
		audios.transform.SetParent(gameMgr.transform);
		var scenes = new GameObject("Scenes");
		scenes.transform.SetParent(gameMgr.transform);
		Audios clips = audios.AddComponent<Audios>();
		// Blank placeholder clips in every slot (the art is not part of this repository).
		foreach (FieldInfo field in typeof(Audios).GetFields())
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(clips, BlankClip(field.Name));
			else if (field.FieldType == typeof(AudioClip[])) field.SetValue(clips, Enumerable.Range(0, 7).Select(i => BlankClip(field.Name + i)).ToArray());
		}
		GameMgr manager = gameMgr.AddComponent<GameMgr>();
		manager.Audios = clips;
		manager.Scenes = scenes.AddComponent<Scenes>();
		new GameObject("OGRoot").AddComponent<OGRoot>();
	}

	static AudioClip BlankClip(string name)
	{
		return AudioClip.Create(name, 1, 1, 44100, false);
	}

	static Button FindButton(string label)
	{
		return UnityEngine.Object.FindObjectsOfType<Button>()
			.FirstOrDefault(b => b.GetComponentsInChildren<Text>().Any(t => t.text == label));
	}
}
