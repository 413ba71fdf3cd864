/*
 * Endless mode runs on the game's own components. StartEndless builds what they read: it starts
 * the game, sets the saved best, adds a Tuner and a GameScene whose fields Wire fills, gives
 * CreateLevelInfinity its floor prefabs and an InfinityLevel template with ball, world, builder,
 * dark area, rocket and spring, then turns on CreateEndlessPoint and runs a second. Land,
 * TouchFloor, Touch and Shoot then send the collisions, triggers and taps, finding cups through
 * BuildInfinity.instance.cupList. Static state such as Tuner rates, the Random seed, extraLife and
 * isInLevelMode is set by the tests before or between these calls.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Endless mode on the game's own components. The engine scene and the level prefabs are not in
/// the repository, so StartEndless builds the objects their code reads, wired as the prefabs would
/// hold them, and the tests send the collisions and taps Unity would.
/// </summary>
public class EndlessTests : WorldTest
{
	[Fact]
	public void StartingBuildsTheLevelPlansGiftsAndBuildsTheFirstFloorsWithItsBoss()
	{
		// The boss floor and the planned items come from static Tuner settings and the seeded
		// Random, so both are set before the run starts.
		Tuner.BossStartAt = 17;
		UnityEngine.Random.InitState(0); // no rocket on the first floors pushes the planned items up
		StartEndless(100);

		Assert.NotNull(CreateLevelInfinity.CurrentLevel.GetComponentInChildren<BuildInfinity>());
		// Read from BuildInfinity's private arrays: five rocket floors and two spring floors, all
		// between floors 3 and 30 inclusive.
		int[] rockets = Planned("RocketFloorArray"), springs = Planned("SpringFloorArray");
		Assert.Equal(new[] { 5, 2 }, new[] { rockets.Length, springs.Length });
		Assert.All(rockets.Concat(springs), floor => Assert.InRange(floor, 3, 30));
		Assert.Equal(4, BuildInfinity.instance.cupList.Count);
		// createBossCount holds a single 1, and its index picks the EndlessList entry whose last
		// floor type the fourth cup must have.
		int boss = Array.IndexOf(TechMgr.Datastore.GameDb.createBossCount, 1);
		Assert.Equal(1, TechMgr.Datastore.GameDb.createBossCount.Sum());
		FloorData top = BuildInfinity.instance.cupList[3].GetComponentInParent<FloorData>();
		Assert.True(top.Cup.GetComponent<PlayerCup>().inBoss);
		Assert.Equal(Tuner.instance.EndlessList[boss].FloorList.Last().FloorType, top.cupType);
	}

	[Fact]
	public void LandingInTheNextCupSpeedsUpScoresShowsTheNewHighAndCombosEarnUpToThreeLives()
	{
		float cupTime = Tuner.PlayerCupTime;
		StartEndless(3);
		Land(0);
		// Twenty shots and landings; one floor is added per landing, so four cups grow to 24.
		for (int floor = 1; floor <= 20; floor++)
		{
			Shoot();
			Land(floor);
		}
		Engine.Run(1f);

		FloorData landed = BuildInfinity.instance.cupList[20].GetComponentInParent<FloorData>();
		Assert.Equal(landed.FloorPoint, GlassBallInfinity.gamePoint);
		Assert.Equal("得分：" + landed.FloorPoint, GameScene.instance.TopLevelText.GetComponent<Text>().text);
		Assert.Equal(24, BuildInfinity.instance.cupList.Count);
		Assert.True(Tuner.PlayerCupTime < cupTime);
		// The best of 3 is beaten, so the new-high light is at scale 3, and three lives are the
		// most the combos give.
		Assert.Equal(3f, GameScene.instance.NewHighLight.transform.localScale.x);
		Assert.Equal(3, GlassBallInfinity.extraLife);
		GameScene.isInLevelMode = true; // as going home does
		// With level mode back on, the cup times read 1.5 and 0.9 again.
		Assert.Equal(new[] { 1.5f, 0.9f }, new[] { Tuner.PlayerCupTime, Tuner.PlayerCupFastTime });
	}

	[Theory]
	[InlineData("Spring", 3)]
	[InlineData("Rocket", 12)]
	public void TouchingASpringOrARocketFliesTheBallUpAndItLandsFloorsHigher(string item, int floors)
	{
		Tuner.DoubleFloorRate = 0; // each floor scores one point
		Tuner.RocketRate = item == "Rocket" ? 100 : 0;
		Tuner.SpringRate = 100;
		StartEndless(0);
		Land(0);
		Shoot();
		PlayerCup cup = BuildInfinity.instance.cupList[2].GetComponent<PlayerCup>();
		GameObject target = item == "Rocket" ? cup.CupRocket : cup.CupSpring;
		// Only the ball is sent this trigger; the item itself is not told.
		GlassBallInfinity.instance.SendMessage("OnTriggerEnter2D", target.GetComponentInChildren<Collider2D>());
		Engine.Run(4f);

		// A spring adds 3 floors and a rocket 12 to the four built at first.
		Assert.Equal(4 + floors, BuildInfinity.instance.cupList.Count);
		Assert.Contains(GameMgr.Instance.Audios.GetComponent<AudioSource>().playedClips, clip => clip.name == (item == "Rocket" ? "Rocket" : "Balloon"));
		// With one point per floor the score equals the landing index: spring 7 − 3 = 4 = 2 + 3 −
		// 1, rocket 16 − 3 = 13 = 2 + 12 − 1.
		Land(BuildInfinity.instance.cupList.Count - 3);
		Assert.Equal(2 + floors - 1, GlassBallInfinity.gamePoint);
	}

	[Fact]
	public void LosingWithALifeRevivesAndWithoutOneSavesTheRunAndShowsTheResult()
	{
		StartEndless(1);
		Land(0);
		Shoot();
		Land(1);
		Shoot();
		Land(2);
		GlassBallInfinity.extraLife = 1;
		Shoot();
		TouchFloor(3);
		TouchFloor(2); // a second floor in the same physics step
		// Both touches together cost one life only: afterwards no life is left and the ball rests
		// in its cup again.
		Engine.Run(2.5f);
		Assert.Equal(0, GlassBallInfinity.extraLife);
		Assert.True(GlassBallInfinity.instance.inCup);
		Shoot();
		TouchFloor(3);
		Engine.Run(1f);

		GameDb db = TechMgr.Datastore.GameDb;
		GameDb.endlessRetrySession run = db.endlessRetrySessionList.Single();
		// The run ends on the score of 2 reached in cup 2, above the best of 1, so it is saved as
		// a new high.
		Assert.Equal(new object[] { 2, true, 2 }, new object[] { run.score, run.newHigh, db.endlessHighestScore });
		Assert.Equal(0.68f, db.endlessGiftRate, 3);
		Assert.Equal("<size= 420>2</size>", CreateLevelInfinity.instance.GameOverPoint.GetComponent<Text>().text);
		Assert.True(CreateLevelInfinity.instance.ResultButton.activeSelf);
	}

	[Fact]
	public void TheBallCollectsAComboStarOnlyOnItsWayDown()
	{
		StartEndless(0);
		Land(0);
		Shoot();
		// A star is built by hand under the world; the ball, still rising just after the shot,
		// does not take it.
		GameObject group = UiNode("StarGroup", GlassBallInfinity.instance.World);
		GameObject star = UiNode("ComboStar", UiNode("Star", group), "ComboStar");
		star.AddComponent<ComboStar>();
		Touch(star.AddComponent<CircleCollider2D>());
		Engine.Run(0.5f);
		Assert.Equal(1f, star.transform.localScale.x);

		// Once the ball falls, the same contact collects the star, shrinks it to nothing and moves
		// the ball to the world that holds the star group.
		GlassBallInfinity.instance.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -5f);
		Touch(star.GetComponent<Collider2D>());
		Engine.Run(0.5f);
		Assert.Equal(0f, star.transform.localScale.x);
		Assert.Equal(GlassBallInfinity.instance.transform.parent, group.transform.parent);
		Assert.Contains(GameMgr.Instance.Audios.GetComponent<AudioSource>().playedClips, clip => clip.name == "Score");
	}

	[Fact]
	public void LosingBelowTheBestSavesTheRunUnflaggedAndRaisesTheGiftRate()
	{
		StartEndless(5);
		TechMgr.Datastore.GameDb.endlessGiftRate = 0.5f;
		Land(0);
		Shoot();
		Land(1);
		Shoot();
		TouchFloor(2);
		Engine.Run(1f);

		GameDb db = TechMgr.Datastore.GameDb;
		Assert.False(db.endlessRetrySessionList.Single().newHigh);
		Assert.Equal(5, db.endlessHighestScore);
		// A loss below the best of 5 leaves the best alone and raises the gift rate from 0.5 to
		// 0.55.
		Assert.Equal(0.55f, db.endlessGiftRate, 3);
	}

	[Fact]
	public void ACupWhoseFloorsFellAwayRevivesTheBallWithALifeAndOtherwiseEndsTheRun()
	{
		UnityEngine.Random.InitState(0); // a tower whose second cup stays whole once revived
		StartEndless(0);
		Land(0);
		Shoot();
		Land(1);
		PlayerCup cup = BuildInfinity.instance.cupList[1].GetComponent<PlayerCup>();
		// Both sides of cup 1 are marked fallen with the ball resting in it, which costs the one
		// life and restores the cup.
		cup.fallable = cup.ifLeftFalled = cup.ifRightFalled = true;
		GlassBallInfinity.extraLife = 1;
		Engine.Run(3.5f);
		Assert.Equal(0, GlassBallInfinity.extraLife);
		Assert.True(GlassBallInfinity.instance.inCup);
		Assert.False(cup.ifLeftFalled || cup.ifRightFalled);

		// With no life left, the run ends within six more seconds and is saved with score 1.
		Engine.Run(6f);
		Assert.Equal(1, TechMgr.Datastore.GameDb.endlessRetrySessionList.Single().score);
		Assert.True(GameScene.GameOver);
		Assert.True(CreateLevelInfinity.instance.ResultButton.activeSelf);
	}

	[Fact]
	public void PassedFloorsAndItemsLeaveTheTowerAtTheDestroyPoint()
	{
		Tuner.SpringRate = 100;
		Tuner.RocketRate = 0;
		StartEndless(0);
		GameObject point = new GameObject("DestroyPoint");
		point.AddComponent<DestroyPointInfinity>();
		GameObject floor0 = BuildInfinity.instance.cupList[0].transform.parent.gameObject, cup1 = BuildInfinity.instance.cupList[1];
		GameObject spring = BuildInfinity.instance.cupList[2].GetComponent<PlayerCup>().CupSpring;
		// The destroy point gets the trigger for floor 0's floor collider and for the spring; one
		// step lets the removals take effect.
		point.SendMessage("OnTriggerEnter2D", BuildInfinity.instance.cupList[0].GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>());
		point.SendMessage("OnTriggerEnter2D", spring.GetComponentInChildren<Collider2D>());
		Engine.Step();

		// cupList shifts down, cup 1 taking index 0, and the removed objects compare equal to
		// null.
		Assert.Equal(cup1, BuildInfinity.instance.cupList[0]);
		Assert.True(floor0 == null && spring == null);
	}

	/// <summary>The ball lands in the cup of the floor (the collision Unity sends); no frame runs, as a tap may come at once.</summary>
	static void Land(int floor)
	{
		// The bottom is the only box collider under a cup, so the first one found is it.
		Collider2D bottom = BuildInfinity.instance.cupList[floor].GetComponentInChildren<BoxCollider2D>();
		GlassBallInfinity.instance.SendMessage("OnCollisionEnter2D", new Collision2D(bottom));
	}

	static void TouchFloor(int floor)
	{
		Collider2D solid = BuildInfinity.instance.cupList[floor].GetComponent<PlayerCup>().Floor.GetComponent<Collider2D>();
		GlassBallInfinity.instance.SendMessage("OnCollisionEnter2D", new Collision2D(solid));
	}

	/// <summary>The ball and what it touches get the trigger, as Unity sends it to both.</summary>
	static void Touch(Collider2D other)
	{
		GlassBallInfinity.instance.SendMessage("OnTriggerEnter2D", other);
		other.SendMessage("OnTriggerEnter2D", GlassBallInfinity.instance.GetComponent<Collider2D>());
	}

	/// <summary>A tap on the shoot button, then the punch's time.</summary>
	static void Shoot()
	{
		GameScene.instance.ShootButton.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData());
		// 0.3 seconds cover the punch, so Land can follow directly.
		Engine.Run(0.3f);
	}

	static int[] Planned(string field)
	{
		// Private instance field looked up by name; a wrong name makes GetField return null and
		// this call throw.
		return (int[])typeof(BuildInfinity).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BuildInfinity.instance);
	}

	/// <summary>
	/// Starts the game, puts in the GameScene objects endless mode reads with the endless level and
	/// its prefabs, opens endless mode as its button does (CreateEndlessPoint on) and runs a second.
	/// </summary>
	void StartEndless(int best)
	{
		StartGame();
		// The best is written to GameDb after StartGame and before the run starts.
		TechMgr.Datastore.GameDb.endlessHighestScore = best;
		new GameObject("Tuner").AddComponent<Tuner>();
		// Set before GameScene is made, so the scene comes up in endless mode.
		GameScene.isInLevelMode = false;
		GameScene scene = new GameObject("GameScene").AddComponent<GameScene>();
		Wire(scene, "UIObjects TopLevelText TopTryText ShootButton ExtraLifeCircleRainbow NewHighLight NewHighText HeartGroup ExtraLifeHeart ExtraLifeCircle ExtraLifeEmptyHeart ExtraLifeLittleHeart RetryButton CreateEndlessPoint");
		scene.ShootButton.AddComponent<EventTrigger>();
		// The point stays inactive while CreateLevelInfinity and its prefabs are filled in;
		// turning it on at the end starts the run, as the endless button does.
		scene.CreateEndlessPoint.SetActive(false);
		CreateLevelInfinity create = scene.CreateEndlessPoint.AddComponent<CreateLevelInfinity>();
		Wire(create, "WhiteImage ResultButton GameOverPoint HighPoint GameOverTitle");
		create.FloorPrefab = Enumerable.Range(0, 9).Select(FloorPrefab).ToArray();
		create.InfinityLevel = Prefab("InfinityLevel", level =>
		{
			GlassBallInfinity ball = UiNode("GlassBall", level, "GlassBall").AddComponent<GlassBallInfinity>();
			ball.gameObject.AddComponent<Rigidbody2D>();
			ball.gameObject.AddComponent<CircleCollider2D>();
			Wire(ball, "Hand LightImage GlassBallImage ComboTextOnBall");
			ball.EffectBar = new GameObject[0];
			ball.LuckyText = Prefab("LuckyText");
			ball.StarPartical = Prefab("StarPartical");
			HandSmoke smoke = ball.Hand.AddComponent<HandSmoke>();
			smoke.ParticalSpot = UiNode("Spot", ball.Hand);
			smoke.SmokePartical = Prefab("Smoke");
			ball.World = UiNode("World", level);
			BuildInfinity build = UiNode("Builder", ball.World).AddComponent<BuildInfinity>();
			Wire(build, "TheWindZone", 12);
			DarkAreaBar dark = UiNode("DarkArea", level).AddComponent<DarkAreaBar>();
			Wire(dark, "DarkAreaImage");
			// The dark bar is wired first, so its DarkAreaImage exists to hand to the builder.
			build.DarkArea = dark.gameObject;
			build.DarkAreaImage = dark.DarkAreaImage;
			build.Rocket = Prefab("RocketGroup", group =>
			{
				Rocket rocket = Item(group, "Rocket").AddComponent<Rocket>();
				Wire(rocket, "Bubble Fire", 2);
				rocket.Smoke = rocket.gameObject.AddComponent<ParticleSystem>();
				rocket.EffectBar = new GameObject[0];
			});
			build.Spring = Prefab("SpringGroup", group =>
			{
				Spring spring = Item(group, "Spring").AddComponent<Spring>();
				Wire(spring, "Bubble BalloonImage", 2);
				spring.EffectBar = new GameObject[0];
			});
			level.AddComponent<CupColorInfinity>();
		});
		scene.CreateEndlessPoint.SetActive(true);
		Engine.Run(1f);
	}

	/// <summary>
	/// A floor prefab: FloorData on the group, its cup (PlayerCup off until the ball lands in it, a
	/// bottom collider) and its floor.
	/// </summary>
	static GameObject FloorPrefab(int type)
	{
		return Prefab("Floor" + type, group =>
		{
			FloorData data = group.AddComponent<FloorData>();
			Wire(data, "Cup FloorText DoubleFloorText SpecialObj CupImage");
			data.Cup.tag = "Cup";
			// Type 0 gets the FirstCupButtom tag and every other type the plain CupButtom; no top
			// cup is built here.
			UiNode("Buttom", data.Cup, type == 0 ? "FirstCupButtom" : "CupButtom").AddComponent<BoxCollider2D>();
			PlayerCup cup = data.Cup.AddComponent<PlayerCup>();
			cup.enabled = false;
			cup.ifFirst = type == 0;
			Wire(cup, "LevelText EnableBar");
			cup.Floor = UiNode("Floor", group, "Floor");
			cup.Floor.AddComponent<BoxCollider2D>();
			Floor floor = cup.Floor.AddComponent<Floor>();
			Wire(floor, "LeftFallFloorGroup RightFallFloorGroup LeftFallFloor RightFallFloor", 2);
			floor.RedBar = Prefab("RedBar");
		});
	}

	static GameObject Item(GameObject group, string tag)
	{
		// Tagged with its own name and given a circle collider, which is what Touch and the item
		// tests find.
		GameObject item = UiNode(tag, group, tag);
		item.AddComponent<CircleCollider2D>();
		return item;
	}

	/// <summary>A template outside the world, as a prefab asset; it is built inactive so nothing wakes.</summary>
	static GameObject Prefab(string name, Action<GameObject> build = null)
	{
		GameObject root = UiNode(name, null);
		build?.Invoke(root);
		return Template(root);
	}

	/// <summary>A UI object (Image and Text) under the parent.</summary>
	static GameObject UiNode(string name, GameObject parent, string tag = "Untagged")
	{
		GameObject node = Node(name, parent, typeof(Image), typeof(Text));
		node.tag = tag;
		return node;
	}

	/// <summary>Sets each named GameObject field (or array of count) to new children of the component's object.</summary>
	static void Wire(Component component, string fields, int count = 3)
	{
		// Names are split on single spaces and looked up as public fields; any field not of type
		// GameObject gets an array of count children, and a misspelled name throws. Fields already
		// set are overwritten, unlike the Wire in CampaignTests.
		foreach (string name in fields.Split(' '))
		{
			FieldInfo field = component.GetType().GetField(name);
			field.SetValue(component, field.FieldType == typeof(GameObject) ? UiNode(name, component.gameObject)
				: (object)Enumerable.Range(0, count).Select(i => UiNode(name + i, component.gameObject)).ToArray());
		}
	}
}
