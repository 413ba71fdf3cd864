/*
 * Campaign play is driven through the game scene's own components. OpenGameScene registers
 * hand-built scene prefabs, starts the game, sets the unlocked level and opens GameScene, and
 * Enter clicks a level button and waits for the level. Land, Tap and Climb stand for the ball's
 * collisions, the shoot button's press and a shot into the next cup; they reach the static
 * instances of GameScene, BuildFloors and GlassBall, so they work only after a level has been
 * entered. The prefab builders lay out GameObject trees and let Wire fill every GameObject field
 * still null.
 */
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
public class CampaignTests : WorldTest
{
	static GameDb Db { get { return TechMgr.Datastore.GameDb; } }

	[Fact]
	public void LevelMenuShowsTheUnlockedLevelsAndBuildsTheChosenOne()
	{
		OpenGameScene(10);

		Assert.True(GameScene.instance.LevelMenuBoard.activeSelf);
		// Levels are zero-based: with level 10 unlocked its button reads 11 and is the last one
		// that can be pressed; 9 and 19 are in GameScenePrefab's boss list, and 19 is still
		// locked.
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
		// Runs the builder's coroutine for the level's whole floor count, so the full tower is
		// there to check, not just the first cups.
		BuildFloors.instance.StartCoroutine(BuildFloors.instance.BuildFloor(level.FloorList.Count));

		FloorData[] floors = BuildFloors.instance.cupList.Select(cup => cup.GetComponentInParent<FloorData>()).ToArray();
		// Built floors are named after their prefab clones: the level's floor types for the first
		// 17, then the top cocktail floor.
		Assert.Equal(level.FloorList.Take(17).Select(f => "Floor" + f.FloorType + "(Clone)").Append("Cocktail2(Clone)"), floors.Select(f => f.name));
		// Half the screen width measured against a 2272-high reference, less 100: at 1080 by 1920
		// the scale is 1920 / 2272 ≈ 0.845, so (1080 / 0.845 − 100) / 2 ≈ 589 and every cup must
		// sit within ±589.
		float edge = (Screen.width / (Screen.height / 2272f) - 100) / 2;
		Assert.All(floors, f => Assert.InRange(f.Cup.transform.localPosition.x, -edge, edge));
		Assert.Equal("21", floors[0].FloorText.GetComponent<Text>().text);
		Assert.Equal("1", floors[16].DoubleFloorText.GetComponent<Text>().text);
		Assert.Equal(floors[0].CupImage.GetComponent<Image>().color, floors[16].CupImage.GetComponent<Image>().color);
		Assert.NotEqual(floors[0].CupImage.GetComponent<Image>().color, floors[1].CupImage.GetComponent<Image>().color);
		Assert.Equal(new[] { "WindZone0(Clone)", "WindZone1(Clone)", "WindZone0(Clone)", "WindZone1(Clone)" }, BuildFloors.instance.windZoneList.Select(w => w.name));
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

		// One climb puts the ball in cup 1, builds one more floor (four cups become five) and
		// lowers the world by 5.4.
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
		// The ball already sits in cup 0, so Count − 1 climbs bring it into the top cup; the wait
		// after lets the win be saved and the collection open.
		for (int floor = 1; floor < Tuner.instance.LevelList[9].FloorList.Count; floor++) Climb();
		Engine.Run(4.5f);

		Assert.Equal(1, Db.levelList[9].passedCount);
		Assert.Equal(new object[] { "FastWheel", "WIN" }, new object[] { Db.retrySessionList.Last().reachCupBottom, Db.retrySessionList.Last().reachCupTop });
		Assert.Equal(10, Db.UnlockedLevel);
		Assert.True(LevelButton(10).GetComponent<Button>().interactable);
		Assert.True(LiqueurCollection.instance.CollectionBoard.activeSelf);
		Engine.Run(1f);
		Assert.Equal(2, Db.LiqueurOpen[1]);
		LevelButton(3).GetComponent<Button>().OnPointerClick(new PointerEventData()); // refused while the collection is shown

		Engine.Run(5f);
		Assert.False(LiqueurCollection.instance.CollectionBoard.activeSelf);
		// GameLevel is still 10, not 3, so the click on level 3 was refused; once the collection
		// closes, the next level stands with a fresh four-cup tower and a single builder.
		Assert.Equal(10, Db.GameLevel);
		Assert.Equal(4, BuildFloors.instance.cupList.Count);
		Assert.Single(Object.FindObjectsOfType<BuildFloors>());
	}

	[Fact]
	public void TouchingTheFloorRecordsTheTryAndRestartsTheLevel()
	{
		OpenGameScene(3);
		Enter(3);
		GameObject level = CreateLevel.CurrentLevel;
		Land(Cup(0));
		Tap();

		// The ball hits the floor collider below cup 0 right after the shot, which is a loss.
		GlassBall.instance.SendMessage("OnCollisionEnter2D", new Collision2D(Cup(0).GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>()));
		Engine.Run(0.5f);

		GameDb.retrySession retry = Assert.Single(Db.retrySessionList);
		Assert.Equal(new object[] { true, 0, "First", "FastWheel" }, new object[] { retry.isFail, retry.reachFloorNumber, retry.reachCupBottom, retry.reachCupTop });
		Assert.Equal(1, Db.levelList[3].retryFirstPass);
		Assert.Equal("尝试 : 1", GameScene.instance.TopTryText.GetComponent<Text>().text);
		// Compared with == null rather than Assert.Null, because a destroyed Unity object equals
		// null while the reference itself remains.
		Assert.True(level == null);
		Assert.NotNull(CreateLevel.CurrentLevel);
		Assert.False(GameScene.GameOver);

		// A loss on a level passed before counts as a later retry and leaves the first-pass time.
		float firstPassTime = Db.levelList[3].timeSpentFirstPass;
		Db.levelList[3].passedCount = 1;
		Land(Cup(0));
		Tap();
		GlassBall.instance.SendMessage("OnCollisionEnter2D", new Collision2D(Cup(0).GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>()));
		Engine.Run(0.5f);
		Assert.Equal(1, Db.levelList[3].retrySubsequentPass);
		Assert.Equal(firstPassTime, Db.levelList[3].timeSpentFirstPass);
	}

	[Fact]
	public void OpeningTheLiqueurCollectionCountsPostsAndRevealsANewLiqueurOnce()
	{
		OpenGameScene(0);
		// Liqueur 0 starts at 2 and liqueur 1 at 1; the posts are cleared so that Last() below is
		// the post this opening sends.
		Db.LiqueurOpen[0] = 2;
		Db.LiqueurOpen[1] = 1;
		AnalyticsStandInServer.Clear();
		LiqueurCollection collection = LiqueurCollection.instance;

		collection.showLiqueurCollection();
		// The post may come after the board, so the test waits up to five seconds for it and two
		// more for the board to settle.
		Assert.True(Engine.RunUntil(() => AnalyticsStandInServer.Posts.Count > 0, 5f));
		Engine.Run(2f);

		Assert.Contains("\"intoCollectionTime\":1", AnalyticsStandInServer.Posts.Last());
		Assert.True(collection.LiqueurImage[0].activeSelf);
		Assert.True(collection.LiqueurButton[1].GetComponent<Button>().interactable);
		Assert.Equal(Vector3.one, collection.LiqueurImage[1].transform.localScale);
		Assert.True(collection.BlankLiqueurImage[2].activeSelf);

		collection.closeLiqueurCollection();
		Engine.Run(1f);
		Assert.False(collection.CollectionBoard.activeSelf);
		// Reopening counts a second visit but leaves liqueur 1 at full scale, so it is not
		// revealed again.
		collection.showLiqueurCollection();
		Assert.Equal(2, Db.intoCollectionTime);
		Assert.Equal(Vector3.one, collection.LiqueurImage[1].transform.localScale);
	}

	[Fact]
	public void OptionsOpenAndCloseAndGoToOtherLevelsTheMenuAndHome()
	{
		OpenGameScene(5);
		// Level 5 is unlocked and level 3 (labelled 4) entered, so the option board shows 4 and
		// offers a next level.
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
		Assert.Equal("关卡: 4", scene.TopLevelText.GetComponent<Text>().text);

		GameObject level = CreateLevel.CurrentLevel;
		// From a level this returns to the level menu and destroys the level; GoHome below then
		// leaves for the home scene and destroys GameScene itself.
		scene.GoMenuOrHome();
		Engine.Run(1f);
		Assert.True(scene.LevelMenuBoard.activeSelf);
		Assert.True(level == null);

		scene.GoHome();
		Engine.Run(1f);
		Assert.NotNull(Object.FindObjectOfType<HomeScene>());
		Assert.True(scene == null);
	}

	[Fact]
	public void AfterEndlessModeTheGameSceneOpensInLevelModeAgain()
	{
		OpenGameScene(0);
		GameScene.isInLevelMode = false; // as an endless run leaves it
		GameScene.instance.GoHome();
		Engine.Run(1f);
		// Coming back must restore level mode: the level point and the menu are shown again.
		GameMgr.Instance.Scenes.GoToScene<GameScene>();
		Engine.Run(1f);

		Assert.True(GameScene.instance.CreateLevelPoint.activeSelf);
		Assert.True(GameScene.instance.LevelMenuBoard.activeSelf);
	}

	// ---- the game as the engine scenes hold it ----

	/// <summary>Boots the game with the saved progress and opens the game scene, as the home screen's play does.</summary>
	void OpenGameScene(int unlockedLevel)
	{
		// Registered before StartGame, so the scenes opened afterwards come from these hand-built
		// prefabs.
		Resources.Add("Prefabs/Scenes/HomeScene", HomeScenePrefab());
		Resources.Add("Prefabs/Scenes/GameScene", GameScenePrefab());
		StartGame();
		Engine.Run(0.5f);
		Db.UnlockedLevel = unlockedLevel;
		GameMgr.Instance.Scenes.GoToScene<GameScene>();
		Engine.Run(1f);
	}

	static GameObject LevelButton(int level)
	{
		// Ten buttons per group: level 19 is button 9 of group 1, matching the Range(group * 10,
		// 10) layout in GameScenePrefab.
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
		// The tag suffix covers the First, Top and plain bottom tags that FloorPrefab gives; First
		// throws if a cup has none.
		Collider2D bottom = cup.GetComponentsInChildren<Collider2D>().First(c => c.gameObject.tag.EndsWith("CupButtom"));
		GlassBall.instance.SendMessage("OnCollisionEnter2D", new Collision2D(bottom));
	}

	/// <summary>A press of the shoot button, until the ball has left its cup and has its launch speed.</summary>
	static void Tap()
	{
		// The RunUntil result is not checked here; one more step after the ball leaves its cup
		// comes before the shot test reads the launch velocity.
		GameScene.instance.ShootButton.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData());
		Engine.RunUntil(() => !GlassBall.instance.inCup, 1f);
		Engine.Step();
	}

	/// <summary>A shot into the next cup: the ball passes that cup's enable bar and lands in it.</summary>
	static void Climb()
	{
		// The bar belongs to the cup above: the current cup's FloorData names the next cup, whose
		// PlayerCup holds the enable bar.
		GameObject bar = GlassBall.instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().EnableBar;
		Tap();
		// The trigger goes to both the ball and the bar, as Unity calls both sides of a contact.
		GlassBall.instance.SendMessage("OnTriggerEnter2D", bar.GetComponent<Collider2D>());
		bar.SendMessage("OnTriggerEnter2D", GlassBall.instance.GetComponent<Collider2D>());
		Land(bar.transform.parent.gameObject);
		Engine.Run(0.4f);
	}

	static GameObject GameScenePrefab()
	{
		GameObject root = Node("GameScene", null, typeof(Canvas), typeof(Tuner), typeof(CupColor));
		root.AddComponent<LevelMenu>().MenuScroll = Node("MenuScroll", root, typeof(ScrollRect)).GetComponent<ScrollRect>();
		LiqueurCollection liqueur = root.AddComponent<LiqueurCollection>();
		liqueur.LiqueurButton = Enumerable.Range(0, 9).Select(i => Node("LiqueurButton" + i, root, typeof(Button))).ToArray();
		Wire(liqueur, 9);
		GameScene scene = root.AddComponent<GameScene>();
		scene.m_canvas = root;
		scene.ShootButton = Node("ShootButton", root, typeof(EventTrigger));
		scene.CreateLevelPoint = Node("CreateLevelPoint", root);
		scene.CreateLevelPoint.SetActive(false);
		CreateLevel create = scene.CreateLevelPoint.AddComponent<CreateLevel>();
		create.ModelLevel = LevelPrefab();
		create.FloorPrefab = Enumerable.Range(0, 9).Select(type => FloorPrefab("Floor" + type, type, 0)).ToArray();
		// Every cocktail floor is type 1, so it is a top floor with a TopCupButtom bottom and a
		// TopAni for its cocktail index.
		create.CocktailFloorPrefab = Enumerable.Range(0, 9).Select(cocktail => FloorPrefab("Cocktail" + cocktail, 1, cocktail)).ToArray();
		// Wire fills only fields still null, so it comes after the prefab arrays above and leaves
		// them as set.
		Wire(create);
		// These levels get a BossLevelButton; nine groups of ten buttons cover levels 0 to 89.
		int[] bosses = { 4, 9, 19, 29, 39, 49, 59, 74, 89 };
		scene.LevelButtonGroup = Enumerable.Range(0, 9).Select(group =>
		{
			GameObject buttons = Node("Group" + group, root);
			buttons.AddComponent<ButtonGroup>().thisGroupNumber = group;
			buttons.GetComponent<ButtonGroup>().Buttons = Enumerable.Range(group * 10, 10).Select(level =>
			{
				GameObject button = Node("Level" + level, buttons, typeof(Button), typeof(Image), typeof(Shadow));
				Node("Label", button, typeof(Text));
				if (bosses.Contains(level)) Wire(button.AddComponent<BossLevelButton>());
				return button;
			}).ToArray();
			return buttons;
		}).ToArray();
		Wire(scene).LevelMenuBoard.SetActive(false);
		return root;
	}

	/// <summary>The level: the world with the floor builder, the ball with its hand, the dark area.</summary>
	static GameObject LevelPrefab()
	{
		GameObject level = Node("Level", null);
		GameObject world = Node("World", level);
		GameObject ball = Node("GlassBall", level, typeof(Rigidbody2D), typeof(CircleCollider2D));
		ball.tag = "GlassBall";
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
		glass.EffectBar = new[] { Node("EffectBar", level, typeof(EffectBar)) };
		Wire(glass);
		return Template(level);
	}

	/// <summary>A floor: the floor below with its colliders, and its cup (still until the ball lands in it) with bottom and enable bar.</summary>
	static GameObject FloorPrefab(string name, int type, int cocktailType)
	{
		GameObject root = Node(name, null);
		GameObject floor = Node("Floor", root, typeof(BoxCollider2D), typeof(Image));
		floor.tag = "Floor";
		GameObject cup = Node("Cup", root);
		GameObject bottom = Node("Buttom", Node("Base", cup), typeof(BoxCollider2D));
		// Type 0 is the first floor and type 1 the top floor; any other type gets the plain bottom
		// tag.
		bottom.tag = type == 0 ? "FirstCupButtom" : type == 1 ? "TopCupButtom" : "CupButtom";
		Wire(floor.AddComponent<Floor>());
		EnableBar bar = Node("EnableBar", cup, typeof(BoxCollider2D)).AddComponent<EnableBar>();
		bar.tag = "EnableBar";
		bar.CupCollidersBox = new[] { bottom };
		bar.CupCollidersCircle = new GameObject[0];
		PlayerCup player = cup.AddComponent<PlayerCup>();
		player.enabled = false;
		player.ifFirst = type == 0;
		player.Floor = floor;
		player.EnableBar = bar.gameObject;
		Wire(player);
		// Only top floors get a TopAni, with arrays seven long, told which cocktail they show.
		if (type == 1) Wire(cup.AddComponent<TopAni>(), 7).CocktailType = cocktailType;
		FloorData data = root.AddComponent<FloorData>();
		data.Cup = cup;
		data.cupType = type;
		Wire(data);
		return Template(root);
	}

	/// <summary>Gives each GameObject field (or array) the component leaves empty a child of that name with an Image and a Text, as the prefab wires its parts.</summary>
	static T Wire<T>(T component, int arrayLength = 2) where T : Component
	{
		// Only public instance fields whose value is null are touched, so value types and fields
		// already set stay; other field types are skipped. A null GameObject field named Bars
		// becomes a child Bars, a null GameObject[] named Bars becomes Bars0 and Bars1 at the
		// default length.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(component) == null))
		{
			if (field.FieldType == typeof(GameObject)) field.SetValue(component, Node(field.Name, component.gameObject, typeof(Image), typeof(Text)));
			else if (field.FieldType == typeof(GameObject[])) field.SetValue(component, Enumerable.Range(0, arrayLength).Select(i => Node(field.Name + i, component.gameObject, typeof(Image), typeof(Text))).ToArray());
		}
		return component;
	}
}
