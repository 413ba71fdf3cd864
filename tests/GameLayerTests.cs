using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameLayerTests : WorldTest, IDisposable
{
	/// <summary>The objects the home scene prefab holds for HomeScene, HomeBall and HandSmoke.</summary>
	internal static GameObject HomePrefab()
	{
		var root = new GameObject("HomeScene");
		var home = root.AddComponent<HomeScene>();
		GameObject canvas = home.m_canvas = Child(root, "Canvas", typeof(Canvas));
		home.World = Child(canvas, "World");
		home.World.transform.position = new Vector3(20, 0, 0);
		Child(Child(home.World, "Cup"), "Bottom", typeof(BoxCollider2D)).tag = "FirstCupButtom";
		var ball = Child(home.World, "Ball", typeof(Rigidbody2D)).AddComponent<HomeBall>();
		ball.Hand = Child(ball.gameObject, "Hand");
		var smoke = ball.Hand.AddComponent<HandSmoke>();
		smoke.ParticalSpot = Child(ball.Hand, "Spot");
		smoke.SmokePartical = Child(root, "Smoke");
		home.TitleText = Child(canvas, "TitleText");
		home.TitleText.transform.position = new Vector3(0, 10, 0);
		home.TapText = Child(canvas, "TapText", typeof(Text));
		home.ColorObj = new[] { Child(canvas, "Color0"), Child(canvas, "Color1") };
		home.Liqueur = new[] { Child(canvas, "Liqueur0", typeof(Image)), Child(canvas, "Liqueur1", typeof(Image)) };
		home.Item = new[] { Child(canvas, "Item0"), Child(canvas, "Item1") };
		return root;
	}

	/// <summary>A game scene prefab holding only its canvas; not in level mode, so no level menu is read.</summary>
	internal static GameObject GamePrefab()
	{
		GameScene.isInLevelMode = false;
		var root = new GameObject("GameScene");
		var scene = root.AddComponent<GameScene>();
		scene.m_canvas = Child(root, "Canvas", typeof(Canvas));
		return root;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>Puts back the statics that the home and game scenes change.</summary>
	internal static void ResetStatics()
	{
		GameScene.isInLevelMode = true;
		GameScene.GameOver = true;
		GameScene.ifFade = false;
		Tuner.rubberBandingType = 3;
	}

	void IDisposable.Dispose()
	{
		ResetStatics();
		Dispose();
	}

	[Fact]
	public void TunerAwakeFillsTheCampaignAndEndlessLevels()
	{
		Tuner tuner = new GameObject("Tuner").AddComponent<Tuner>();

		Assert.Equal(90, tuner.LevelList.Count);
		Assert.Equal(new[] { 4, 9, 19, 29, 39, 49, 59, 74, 89 }, Enumerable.Range(0, 90).Where(i => tuner.LevelList[i].isBoss));
		Assert.Equal(Enumerable.Range(0, 9), tuner.LevelList.Where(l => l.isBoss).Select(l => l.cocktailType));
		Assert.All(tuner.LevelList, l => Assert.Equal(1, l.FloorList.Last().FloorType));
		Assert.Equal(18, tuner.EndlessList.Count);
		Assert.All(tuner.EndlessList, l => Assert.NotEmpty(l.FloorList));
	}

	[Fact]
	public void HomeFirstLaunchSetsUpThePlayerAndRunsTheIntro()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "GameDb.json"), "{\"ABTestType\":-1,\"levelList\":[]}");
		Tuner.rubberBandingType = 0;
		Resources.Add("Prefabs/Scenes/HomeScene", HomePrefab());

		StartGame();
		Engine.Run(1.5f);

		GameDb db = TechMgr.Datastore.GameDb;
		Assert.False(db.preGame);
		Assert.Equal(90, db.levelList.Count);
		Assert.InRange(db.ABTestType, 0, 3);
		Assert.Equal(3, Tuner.rubberBandingType);
		Assert.Equal(0f, HomeScene.instance.World.transform.position.x, 3);
		Assert.Equal(0.5f, HomeScene.instance.TitleText.transform.position.y, 3);
	}

	[Fact]
	public void HomeBallSecondLandingPlaysBeerIntoTheGameScene()
	{
		Resources.Add("Prefabs/Scenes/HomeScene", HomePrefab());
		Resources.Add("Prefabs/Scenes/GameScene", GamePrefab());
		StartGame();
		Engine.Run(1.5f);
		var cup = new Collision2D(GameObject.FindWithTag("FirstCupButtom").GetComponent<Collider2D>());

		HomeBall.instance.SendMessage("OnCollisionEnter2D", cup);
		HomeBall.instance.ShootBallBasic();
		Engine.Run(0.5f);
		HomeBall.instance.SendMessage("OnCollisionEnter2D", cup);
		Engine.Run(3f);

		Audios audios = GameMgr.Instance.Audios;
		Assert.Equal(new[] { audios.Ice[5], audios.Punch, audios.Ice[6], audios.Pass }, audios.GetComponent<AudioSource>().playedClips);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameScene>());
		Assert.Null(UnityEngine.Object.FindObjectOfType<HomeScene>());
	}
}
