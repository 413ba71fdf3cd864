using System.Linq;
using System.Reflection;
using AnalyticsServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Campaign play in the game scene. The scene and level prefabs are engine scenes, so the helper at
/// the end builds the objects their code reads, and the tests send the taps and contacts Unity would.
/// </summary>
public class CampaignTests : WorldTest, System.IDisposable
{
	void System.IDisposable.Dispose() { foreach (var l in Log) if (l.Contains("Exception") || l.Contains("rror")) System.IO.File.AppendAllText("/tmp/campaign-exc.txt", "EXC " + l.Split('\n')[0] + " | " + string.Join(" / ", l.Split('\n').Skip(1).Take(3)) + "\n"); System.IO.File.AppendAllText("/tmp/campaign-exc.txt", "DISPOSED " + Log.Count + "\n"); base.Dispose(); }
	static GameDb Db { get { return TechMgr.Datastore.GameDb; } }

	[Fact]
	public void LevelMenuShowsTheUnlockedLevelsAndBuildsTheChosenOne()
	{
		OpenGameScene(10);

		Assert.True(GameScene.instance.LevelMenuBoard.activeSelf);
		Assert.Equal("11", LevelButton(10).GetComponentInChildren<Text>().text);
		Assert.True(LevelButton(10).GetComponent<Button>().interactable);
		Assert.False(LevelButton(11).GetComponent<Button>().interactable);
		Assert.True(LevelButton(9).GetComponent<BossLevelButton>().BossImage.activeSelf);
		Assert.True(LevelButton(19).GetComponent<BossLevelButton>().LockImage.activeSelf);

		Enter(10);

		Assert.Equal(10, Db.GameLevel);
		Assert.Equal("关卡: 11", GameScene.instance.TopLevelText.GetComponent<Text>().text);
		Assert.False(GameScene.instance.LevelMenuBoard.activeSelf);
		Assert.Equal(4, BuildFloors.instance.cupList.Count);
		Assert.False(GameScene.GameOver);
	}

	[Fact]
	public void BuildingALevelLaysOutItsFloorsWindAndDarkArea()
	{
		OpenGameScene(19);
		Enter(19);
		levelData level = Tuner.instance.LevelList[19];
		BuildFloors.instance.StartCoroutine(BuildFloors.instance.BuildFloor(level.FloorList.Count));
		Engine.Step();

		FloorData[] floors = BuildFloors.instance.cupList.Select(cup => cup.GetComponentInParent<FloorData>()).ToArray();
		Assert.Equal(level.FloorList.Select(f => "Floor" + f.FloorType).Take(17).Append("Cocktail2"), floors.Select(f => f.name.Replace("(Clone)", "")));
		float span = (Screen.width / (Screen.height / 2272f) - 100) / 200;
		Assert.All(floors.Where((f, i) => !level.FloorList[i].ifRandom), f => Assert.Equal(0f, f.Cup.transform.localPosition.x));
		Assert.All(floors, f => Assert.InRange(f.Cup.transform.localPosition.x, -100 * span, 100 * span));
		Assert.Equal("21", floors[0].FloorText.GetComponent<Text>().text);
		Assert.Equal("1", floors[16].DoubleFloorText.GetComponent<Text>().text);
		Assert.Equal(floors[0].CupImage.GetComponent<Image>().color, floors[16].CupImage.GetComponent<Image>().color);
		Assert.NotEqual(floors[0].CupImage.GetComponent<Image>().color, floors[1].CupImage.GetComponent<Image>().color);
		Assert.Equal(new[] { "WindZone0", "WindZone1", "WindZone0", "WindZone1" }, BuildFloors.instance.windZoneList.Select(w => w.name.Replace("(Clone)", "")));
		Assert.True(floors[11].Cup.GetComponent<PlayerCup>().levelDarkStartHere);
		Assert.True(DarkAreaBar.darkAreaExist);
		Assert.Equal(floors[12].transform.position.y, BuildFloors.instance.DarkArea.transform.position.y, 3);
	}

	[Fact]
	public void AShotLeavesTheCupAndALandingClimbsAFloorAndBuildsTheNext()
	{
		OpenGameScene(3);
		Enter(3);
		GlassBall ball = GlassBall.instance;
		float worldY = ball.World.transform.position.y;
		Land(Cup(0));

		Tap();
		Assert.False(ball.inCup);
		Assert.Equal(Tuner.basicBallForce, ball.GetComponent<Rigidbody2D>().velocity.y);

		Climb();
		Assert.Same(Cup(1), ball.TheCup);
		Assert.Equal(4, GlassBall.nowCupNumber);
		Assert.Equal(5, BuildFloors.instance.cupList.Count);
		Assert.Equal(worldY - 5.4f, ball.World.transform.position.y, 3);
	}

	[Fact]
	public void PassingABossLevelSavesTheWinUnlocksTheNextAndShowsItsLiqueur()
	{
		OpenGameScene(9);
		Enter(9);
		Land(Cup(0));
		for (int floor = 1; floor < Tuner.instance.LevelList[9].FloorList.Count; floor++) Climb();
		Engine.Run(4.5f);

		Assert.Equal(1, Db.levelList[9].passedCount);
		Assert.Equal("WIN", Db.retrySessionList.Last().reachCupTop);
		Assert.Equal(10, Db.UnlockedLevel);
		Assert.True(LevelButton(10).GetComponent<Button>().interactable);
		Assert.True(LiqueurCollection.instance.CollectionBoard.activeSelf);
		Engine.Run(1f);
		Assert.Equal(2, Db.LiqueurOpen[1]);
		Assert.True(LiqueurCollection.instance.LiqueurImage[1].activeSelf);

		Engine.Run(5f);
		Assert.Equal(10, Db.GameLevel);
		Assert.False(LiqueurCollection.instance.CollectionBoard.activeSelf);
		Assert.Equal(4, BuildFloors.instance.cupList.Count);
	}

	[Fact]
	public void TouchingTheFloorRecordsTheTryAndRestartsTheLevel()
	{
		OpenGameScene(0);
		Enter(0);
		GameObject level = CreateLevel.CurrentLevel;
		Land(Cup(0));
		Tap();

		GlassBall.instance.SendMessage("OnCollisionEnter2D", new Collision2D(Cup(0).GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>()));
		Engine.Run(0.5f);

		GameDb.retrySession session = Assert.Single(Db.retrySessionList);
		Assert.True(session.isFail);
		Assert.Equal(1, Db.levelList[0].retryFirstPass);
		Assert.Equal("尝试 : 1", GameScene.instance.TopTryText.GetComponent<Text>().text);
		Assert.True(level == null);
		Assert.NotNull(CreateLevel.CurrentLevel);
		Assert.False(GameScene.GameOver);
	}

	[Fact]
	public void OpeningTheLiqueurCollectionCountsPostsAndRevealsANewLiqueurOnce()
	{
		OpenGameScene(0);
		Db.LiqueurOpen[0] = 2;
		Db.LiqueurOpen[1] = 1;
		AnalyticsStandInServer.Clear();
		LiqueurCollection collection = LiqueurCollection.instance;

		collection.showLiqueurCollection();
		Assert.True(Engine.RunUntil(() => AnalyticsStandInServer.Posts.Count > 0, 5f));
		Engine.Run(2f);

		Assert.Contains("\"intoCollectionTime\":1", AnalyticsStandInServer.Posts.Last());
		Assert.True(collection.LiqueurImage[0].activeSelf);
		Assert.True(collection.LiqueurButton[1].GetComponent<Button>().interactable);
		Assert.Equal(Vector3.one, collection.LiqueurImage[1].transform.localScale);
		Assert.Equal(2, Db.LiqueurOpen[1]);
		Assert.True(collection.BlankLiqueurImage[2].activeSelf);

		collection.closeLiqueurCollection();
		Engine.Run(1f);
		Assert.False(collection.CollectionBoard.activeSelf);
		collection.showLiqueurCollection();
		Assert.Equal(2, Db.intoCollectionTime);
		Assert.Equal(Vector3.one, collection.LiqueurImage[1].transform.localScale);
	}

	[Fact]
	public void OptionsOpenAndCloseAndGoToOtherLevelsTheMenuAndHome()
	{
		OpenGameScene(5);
		Enter(3);
		GameScene scene = GameScene.instance;

		scene.OpenOption();
		Engine.Run(0.5f);
		Assert.True(scene.OptionBoard.activeSelf);
		Assert.Equal("4", scene.LevelText.GetComponent<Text>().text);
		Assert.True(scene.NextButton.activeSelf);
		scene.CloseOption();
		Engine.Run(0.5f);
		Assert.False(scene.OptionBoard.activeSelf);

		CreateLevel.instance.fastCreateLevel();
		Engine.Run(0.5f);
		Assert.Equal(4, Db.GameLevel);
		CreateLevel.instance.fastPrevLevel();
		Engine.Run(0.5f);
		Assert.Equal(3, Db.GameLevel);
		Assert.Equal("关卡: 4", scene.TopLevelText.GetComponent<Text>().text);

		GameObject level = CreateLevel.CurrentLevel;
		scene.GoMenuOrHome();
		Engine.Run(1f);
		Assert.True(scene.LevelMenuBoard.activeSelf);
		Assert.True(level == null);

		scene.GoHome();
		Engine.Run(1f);
		Assert.NotNull(Object.FindObjectOfType<HomeScene>());
		Assert.True(scene == null);
	}


	void Dump(string name) { foreach (var l in Log) if (l.Contains("Exception") || l.Contains("rror")) System.IO.File.AppendAllText("/tmp/campaign-exc.txt", name + " EXC " + l.Split('\n')[0] + " | " + string.Join(" / ", l.Split('\n').Skip(1).Take(4)) + "\n"); }
	void Note(string s) { System.IO.File.AppendAllText("/tmp/campaign-exc.txt", s + "\n"); }
	[Fact] public void ScratchA_NormalPass() { OpenGameScene(0); Enter(0); Land(Cup(0)); Climb(); Engine.Run(6f); Note("A GameLevel=" + Db.GameLevel + " Unl=" + Db.UnlockedLevel + " cups=" + BuildFloors.instance.cupList.Count + " go=" + GameScene.GameOver + " menu=" + GameScene.instance.LevelMenuBoard.activeSelf); Land(Cup(0)); Climb(); Climb(); Climb(); Engine.Run(6f); Note("A2 GameLevel=" + Db.GameLevel + " Unl=" + Db.UnlockedLevel); Dump("A"); }
	[Fact] public void ScratchB_Boss4() { OpenGameScene(4); Enter(4); Land(Cup(0)); for (int i = 1; i < 9; i++) Climb(); Engine.Run(10f); Note("B GameLevel=" + Db.GameLevel + " Unl=" + Db.UnlockedLevel + " super=" + GameScene.instance.SuperOptionButton.activeSelf + " menu=" + GameScene.instance.LevelMenuBoard.activeSelf + " liq=" + Db.LiqueurOpen[0] + " cur=" + (CreateLevel.CurrentLevel != null)); LevelButton(5).GetComponent<Button>().OnPointerClick(new PointerEventData()); Engine.Run(4f); Note("B2 GameLevel=" + Db.GameLevel + " cups=" + BuildFloors.instance.cupList.Count+ " go=" + GameScene.GameOver); Dump("B"); }
	[Fact] public void ScratchC_Dark() { OpenGameScene(5); Enter(5); Note("C exist=" + DarkAreaBar.darkAreaExist); Land(Cup(0)); Climb(); Engine.Run(1f); Note("C exist=" + DarkAreaBar.darkAreaExist + " light=" + GlassBall.instance.LightImage.activeSelf); Dump("C"); }
	[Fact] public void ScratchD_Lucky() { OpenGameScene(3); Enter(3); Land(Cup(0)); Tap(); Land(Cup(0)); Engine.Run(1f); Note("D cup=" + (GlassBall.instance.TheCup == Cup(0)) + " n=" + GlassBall.nowCupNumber + " inCup=" + GlassBall.instance.inCup); Tap(); Note("D2 inCup=" + GlassBall.instance.inCup); Dump("D"); }
	[Fact] public void ScratchE_Fall() { OpenGameScene(30); Enter(30); Land(Cup(0)); Climb(); var pc = Cup(1).GetComponent<PlayerCup>(); Note("E fallable=" + pc.fallable + " lr=" + pc.LeftRightFallable); Engine.Run(8f); Note("E tries=" + Db.retrySessionList.Count + " att=" + GameScene.attempNumber + " rb=" + GameScene.rubberBandingExtraTime); Dump("E"); }
	[Fact] public void ScratchG_Last() { OpenGameScene(89); Enter(89); Land(Cup(0)); for (int i = 1; i < Tuner.instance.LevelList[89].FloorList.Count; i++) Climb(); Engine.Run(12f); Note("G GameLevel=" + Db.GameLevel + " Unl=" + Db.UnlockedLevel + " liq=" + Db.LiqueurOpen[8]+ " cur=" + (CreateLevel.CurrentLevel != null)); Dump("G"); }
	[Fact] public void ScratchH_PrevAndMenu() { OpenGameScene(7); Enter(0); CreateLevel.instance.fastPrevLevel(); Engine.Run(0.5f); Note("H GameLevel=" + Db.GameLevel); GameScene.instance.GoMenuOrHome(); Engine.Run(1f); Note("H groups=" + string.Join(",", GameScene.instance.LevelButtonGroup.Select(g => g.activeSelf)) + " scroll=" + LevelMenu.instance.MenuScroll.verticalNormalizedPosition); Enter(2); Note("H2 GameLevel=" + Db.GameLevel + " cups=" + BuildFloors.instance.cupList.Count); GameScene.instance.GoHome(); Engine.Run(1f); Singleton<GameMgr>.Instance.Scenes.GoToScene<GameScene>(); Engine.Run(1f); Enter(3); Note("H3 GameLevel=" + Db.GameLevel + " cups=" + BuildFloors.instance.cupList.Count + " go=" + GameScene.GameOver); Dump("H"); }
	[Fact] public void ScratchJ_Wind() { OpenGameScene(14); Enter(14); Land(Cup(0)); Climb(); Climb(); Note("J wind=" + string.Join(",", BuildFloors.instance.windZoneList.Select(w => w.activeSelf))); var dp = new GameObject("DP").AddComponent<DestroyPoint>(); dp.SendMessage("OnTriggerEnter2D", Cup(0).GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>()); Engine.Step(); Note("J cups=" + BuildFloors.instance.cupList.Count); Dump("J"); }
	[Fact] public void ScratchK_Collection() { OpenGameScene(10); Db.LiqueurOpen[0]=1; LiqueurCollection.instance.showLiqueurCollectionSuper(); Engine.Run(2f); Note("K " + Db.LiqueurOpen[0] + " int=" + Db.intoCollectionTime); Dump("K"); }


	[Fact] public void ScratchL_Save() { OpenGameScene(0); Enter(0); Land(Cup(0)); Climb(); Engine.Run(6f); Db.LiqueurOpen[3]=2; Db.scrollHighPlace=0.5f; Restart(); Note("L unl=" + Db.UnlockedLevel + " passed=" + Db.levelList[0].passedCount + " tries=" + Db.retrySessionList.Count + " top=" + (Db.retrySessionList.Count>0? Db.retrySessionList[0].reachCupTop:"-") + " t=" + Db.levelList[0].timeSpentFirstPass + " liq=" + Db.LiqueurOpen[3] + " lv=" + Db.levelList.Count+ " sc=" + Db.scrollHighPlace); Dump("L"); }

	// ---- the game as the engine scenes hold it ----

	/// <summary>Boots the game with the saved progress and opens the game scene in level mode, as the home screen's play does.</summary>
	void OpenGameScene(int unlockedLevel)
	{
		Resources.Add("Prefabs/Scenes/HomeScene", HomeScenePrefab());
		Resources.Add("Prefabs/Scenes/GameScene", GameScenePrefab());
		StartGame();
		Engine.Run(0.5f);
		Db.UnlockedLevel = unlockedLevel;
		Singleton<GameMgr>.Instance.Scenes.GoToScene<GameScene>();
		Engine.Run(1f);
	}

	static GameObject LevelButton(int level)
	{
		return GameScene.instance.LevelButtonGroup[level / 10].GetComponent<ButtonGroup>().Buttons[level % 10];
	}

	/// <summary>A tap on the level's button in the menu, then the time the level takes to come in.</summary>
	static void Enter(int level)
	{
		LevelButton(level).GetComponent<Button>().OnPointerClick(new PointerEventData());
		Engine.Run(4f);
	}

	static GameObject Cup(int floor)
	{
		return BuildFloors.instance.cupList[floor];
	}

	/// <summary>The ball comes down on the bottom of the cup.</summary>
	static void Land(GameObject cup)
	{
		Collider2D bottom = cup.GetComponentsInChildren<Collider2D>(true).First(c => c.gameObject.tag.EndsWith("CupButtom"));
		GlassBall.instance.SendMessage("OnCollisionEnter2D", new Collision2D(bottom));
	}

	/// <summary>A press of the shoot button, until the ball has left its cup and has its launch speed.</summary>
	static void Tap()
	{
		GameScene.instance.ShootButton.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData());
		Engine.RunUntil(() => !GlassBall.instance.inCup, 1f);
		Engine.Step();
	}

	/// <summary>A shot into the next cup: the ball crosses that cup's enable bar and lands in it.</summary>
	static void Climb()
	{
		GameObject next = GlassBall.instance.TheCup.GetComponentInParent<FloorData>().nextCup;
		Collider2D ball = GlassBall.instance.GetComponent<Collider2D>();
		GameObject bar = next.GetComponent<PlayerCup>().EnableBar;
		Tap();
		GlassBall.instance.SendMessage("OnTriggerEnter2D", bar.GetComponent<Collider2D>());
		bar.SendMessage("OnTriggerEnter2D", ball);
		Land(next);
		Engine.Run(0.4f);
	}

	static GameObject HomeScenePrefab()
	{
		GameObject root = Node("HomeScene", null);
		root.AddComponent<Canvas>();
		Wire(root.AddComponent<HomeScene>()).m_canvas = root;
		return root;
	}

	static GameObject GameScenePrefab()
	{
		GameObject root = Node("GameScene", null);
		root.AddComponent<Canvas>();
		root.AddComponent<Tuner>();
		root.AddComponent<CupColor>();
		root.AddComponent<LevelMenu>().MenuScroll = Node("MenuScroll", root).AddComponent<ScrollRect>();
		LiqueurCollection liqueur = root.AddComponent<LiqueurCollection>();
		liqueur.LiqueurButton = Enumerable.Range(0, 9).Select(i => Node("LiqueurButton" + i, root).AddComponent<Button>().gameObject).ToArray();
		Wire(liqueur, 9);

		GameScene scene = root.AddComponent<GameScene>();
		scene.m_canvas = root;
		scene.ShootButton = Node("ShootButton", root).AddComponent<EventTrigger>().gameObject;
		scene.CreateLevelPoint = Node("CreateLevelPoint", root);
		scene.CreateLevelPoint.SetActive(false);
		CreateLevel create = scene.CreateLevelPoint.AddComponent<CreateLevel>();
		create.ModelLevel = LevelPrefab();
		create.FloorPrefab = Enumerable.Range(0, 9).Select(type => FloorPrefab("Floor" + type, type, 0)).ToArray();
		create.CocktailFloorPrefab = Enumerable.Range(0, 9).Select(cocktail => FloorPrefab("Cocktail" + cocktail, 1, cocktail)).ToArray();
		Wire(create);
		int[] bosses = { 4, 9, 19, 29, 39, 49, 59, 74, 89 };
		scene.LevelButtonGroup = Enumerable.Range(0, 9).Select(group =>
		{
			ButtonGroup buttons = Node("Group" + group, root).AddComponent<ButtonGroup>();
			buttons.thisGroupNumber = group;
			buttons.Buttons = Enumerable.Range(group * 10, 10).Select(level =>
			{
				GameObject button = Node("Level" + level, buttons.gameObject);
				button.AddComponent<Button>();
				button.AddComponent<Image>();
				button.AddComponent<Shadow>();
				Node("Label", button).AddComponent<Text>();
				if (bosses.Contains(level)) Wire(button.AddComponent<BossLevelButton>());
				return button;
			}).ToArray();
			return buttons.gameObject;
		}).ToArray();
		Wire(scene);
		return root;
	}

	/// <summary>The level: the world with the floor builder, the ball with its hand, the dark area.</summary>
	static GameObject LevelPrefab()
	{
		GameObject level = Node("Level", null);
		GameObject world = Node("World", level);
		GameObject ball = Node("GlassBall", level, "GlassBall");
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<CircleCollider2D>();
		DarkAreaBar dark = Node("DarkArea", level).AddComponent<DarkAreaBar>();
		dark.DarkArea = dark.gameObject;
		Wire(dark, 3);
		BuildFloors builder = Node("Builder", Node("Floors", world)).AddComponent<BuildFloors>();
		builder.TheGlassBall = ball;
		builder.DarkArea = dark.gameObject;
		builder.DarkAreaImage = dark.DarkAreaImage;
		Wire(builder);
		GlassBall glass = ball.AddComponent<GlassBall>();
		glass.World = world;
		glass.Hand = Wire(Node("Hand", level).AddComponent<HandSmoke>()).gameObject;
		glass.EffectBar = new[] { Node("EffectBar", level).AddComponent<EffectBar>().gameObject };
		Wire(glass);
		return Template(level);
	}

	/// <summary>A floor: its cup (still until the ball lands in it) with bottom and enable bar, and the floor below.</summary>
	static GameObject FloorPrefab(string name, int type, int cocktailType)
	{
		GameObject root = Node(name, null);
		GameObject floor = Node("Floor", root, "Floor");
		floor.AddComponent<BoxCollider2D>();
		floor.AddComponent<Image>();
		Wire(floor.AddComponent<Floor>());
		GameObject cup = Node("Cup", root);
		GameObject bottom = Node("Buttom", Node("Base", cup), type == 0 ? "FirstCupButtom" : type == 1 ? "TopCupButtom" : "CupButtom");
		bottom.AddComponent<BoxCollider2D>();
		EnableBar bar = Node("EnableBar", cup, "EnableBar").AddComponent<EnableBar>();
		bar.gameObject.AddComponent<BoxCollider2D>();
		bar.CupCollidersBox = new[] { bottom };
		bar.CupCollidersCircle = new GameObject[0];
		PlayerCup player = cup.AddComponent<PlayerCup>();
		player.enabled = false;
		player.ifFirst = type == 0;
		player.Floor = floor;
		player.EnableBar = bar.gameObject;
		Wire(player);
		if (type == 1)
		{
			TopAni top = cup.AddComponent<TopAni>();
			top.CocktailType = cocktailType;
			Wire(top, 7);
		}
		FloorData data = root.AddComponent<FloorData>();
		data.Cup = cup;
		data.cupType = type;
		Wire(data);
		return Template(root);
	}

	/// <summary>A new object; without a parent it is a prefab root, kept inactive so nothing in it wakes while it is built.</summary>
	static GameObject Node(string name, GameObject parent, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent == null) go.SetActive(false);
		else go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>Gives each GameObject field (and array) the component leaves empty a child of that name with an Image and a Text, as the prefab wires its parts.</summary>
	static T Wire<T>(T component, int arrayLength = 2) where T : Component
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(component) != null) continue;
			if (field.FieldType == typeof(GameObject)) field.SetValue(component, Ui(field.Name, component.gameObject));
			else if (field.FieldType == typeof(GameObject[])) field.SetValue(component, Enumerable.Range(0, arrayLength).Select(i => Ui(field.Name + i, component.gameObject)).ToArray());
		}
		return component;
	}

	static GameObject Ui(string name, GameObject parent)
	{
		GameObject go = Node(name, parent);
		go.AddComponent<Image>();
		go.AddComponent<Text>();
		return go;
	}

	/// <summary>Takes a built prefab out of the world, as a template to instantiate.</summary>
	static GameObject Template(GameObject root)
	{
		Resources.Add("Test/" + root.name + root.GetInstanceID(), root);
		return root;
	}
}
