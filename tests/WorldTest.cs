using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with its saved data in a temporary folder, and can start
/// the game as the host does. The game's statics are put back after each test.
/// </summary>
public abstract class WorldTest : IDisposable
{
	/// <summary>The game's static fields (OGKey, Tuner's values, the scenes' flags…) as the app starts with them.</summary>
	static readonly List<KeyValuePair<FieldInfo, object>> StartingStatics;

	/// <summary>Notes the game's statics before the first test can change them.</summary>
	static WorldTest()
	{
		StartingStatics = typeof(TechMgr).Assembly.GetTypes()
			.Where(type => !type.ContainsGenericParameters)
			.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(field => !field.IsInitOnly && !field.IsLiteral)
			.Select(field => new KeyValuePair<FieldInfo, object>(field, field.GetValue(null))).ToList();
	}

	protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> Log = new List<string>();

	protected WorldTest()
	{
		Engine.Reset();
		Facebook.Unity.FBGraph.Reset();
		Device.NativeDevice.Clear();
		AnalyticsServer.AnalyticsStandInServer.Clear();
		Geoip.GeoipServer.Reset();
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
		RestoreStatics();
		Debug.Logged += (type, text) => Log.Add(text);
		StartGame();
	}

	/// <summary>Starts the game and opens the backdoor menu with a tap on its knob.</summary>
	protected void OpenBackdoor()
	{
		StartGame();
		Tap("Backdoor");
	}

	/// <summary>The user's tap on the Button whose Text reads the label, then a frame.</summary>
	protected static void Tap(string label)
	{
		UnityEngine.Object.FindObjectsOfType<Button>().First(b => b.GetComponentInChildren<Text>().text == label).onClick.Invoke();
		Engine.Step();
	}

	protected bool Logged(string part)
	{
		return Log.Exists(line => line.Contains(part));
	}

	/// <summary>
	/// A new object with its components under the parent, as a scene or prefab holds it; without a
	/// parent it is a prefab's root, kept inactive so nothing wakes while it is built.
	/// </summary>
	protected static GameObject Node(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent == null) go.SetActive(false);
		else go.transform.SetParent(parent.transform, false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>Takes a built prefab out of the world, as a template to instantiate.</summary>
	protected static GameObject Template(GameObject root)
	{
		Resources.Add("Test/" + root.name + root.GetInstanceID(), root);
		return root;
	}

	/// <summary>The objects the home scene prefab holds for HomeScene, HomeBall and HandSmoke.</summary>
	protected static GameObject HomeScenePrefab()
	{
		GameObject root = Node("HomeScene", null);
		var home = root.AddComponent<HomeScene>();
		GameObject canvas = home.m_canvas = Node("Canvas", root, typeof(Canvas));
		home.World = Node("World", canvas);
		home.World.transform.position = new Vector3(20, 0, 0);
		Node("Bottom", Node("Cup", home.World), typeof(BoxCollider2D)).tag = "FirstCupButtom";
		var ball = Node("Ball", home.World, typeof(Rigidbody2D)).AddComponent<HomeBall>();
		ball.Hand = Node("Hand", ball.gameObject);
		var smoke = ball.Hand.AddComponent<HandSmoke>();
		smoke.ParticalSpot = Node("Spot", ball.Hand);
		smoke.SmokePartical = Node("Smoke", root);
		home.TitleText = Node("TitleText", canvas);
		home.TitleText.transform.position = new Vector3(0, 10, 0);
		home.TapText = Node("TapText", canvas, typeof(Text));
		home.ColorObj = new[] { Node("Color0", canvas), Node("Color1", canvas) };
		home.Liqueur = new[] { Node("Liqueur0", canvas, typeof(Image)), Node("Liqueur1", canvas, typeof(Image)) };
		home.Item = new[] { Node("Item0", canvas), Node("Item1", canvas) };
		return root;
	}

	/// <summary>A game scene prefab holding only its canvas; out of level mode, so no level menu is read.</summary>
	protected static GameObject GameSceneCanvasPrefab()
	{
		GameScene.isInLevelMode = false;
		GameObject root = Node("GameScene", null);
		root.AddComponent<GameScene>().m_canvas = Node("Canvas", root, typeof(Canvas));
		return root;
	}

	static void RestoreStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> field in StartingStatics) field.Key.SetValue(null, field.Value);
	}

	public void Dispose()
	{
		Engine.Reset();
		RestoreStatics();
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
	}
}
