/*
 * Checks level tuning and the home scene. On Awake the Tuner builds 90 campaign levels and 18
 * endless levels. A first launch sets up a fresh player and plays the intro. Two ball landings in
 * the first cup play the beer sequence and switch to the game scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameLayerTests : WorldTest
{
	[Fact]
	public void TunerAwakeFillsTheCampaignAndEndlessLevels()
	{
		Tuner tuner = new GameObject("Tuner").AddComponent<Tuner>();

		Assert.Equal(90, tuner.LevelList.Count);
		// The nine boss indices are zero-based, and the next assertion checks that they carry
		// cocktailType 0 to 8 in the same order.
		Assert.Equal(new[] { 4, 9, 19, 29, 39, 49, 59, 74, 89 }, Enumerable.Range(0, 90).Where(i => tuner.LevelList[i].isBoss));
		Assert.Equal(Enumerable.Range(0, 9), tuner.LevelList.Where(l => l.isBoss).Select(l => l.cocktailType));
		// Every campaign level ends on a floor of type 1.
		Assert.All(tuner.LevelList, l => Assert.Equal(1, l.FloorList.Last().FloorType));
		Assert.Equal(18, tuner.EndlessList.Count);
		Assert.All(tuner.EndlessList, l => Assert.NotEmpty(l.FloorList));
	}

	[Fact]
	public void HomeFirstLaunchSetsUpThePlayerAndRunsTheIntro()
	{
		// ABTestType -1 and an empty level list make up a save with no player set up yet.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "GameDb.json"), "{\"ABTestType\":-1,\"levelList\":[]}");
		Tuner.rubberBandingType = 0;
		Resources.Add("Prefabs/Scenes/HomeScene", HomeScenePrefab());

		StartGame();
		Engine.Run(1.5f);

		GameDb db = TechMgr.Datastore.GameDb;
		Assert.False(db.preGame);
		Assert.Equal(90, db.levelList.Count);
		// The AB test type lands somewhere in 0 to 3, and rubberBandingType ends at 3 even though
		// it was 0 before the start.
		Assert.InRange(db.ABTestType, 0, 3);
		Assert.Equal(3, Tuner.rubberBandingType);
		Assert.Equal(0f, HomeScene.instance.World.transform.position.x, 3);
		Assert.Equal(0.5f, HomeScene.instance.TitleText.transform.position.y, 3);
	}

	[Fact]
	public void HomeBallSecondLandingPlaysBeerIntoTheGameScene()
	{
		Resources.Add("Prefabs/Scenes/HomeScene", HomeScenePrefab());
		Resources.Add("Prefabs/Scenes/GameScene", GameSceneCanvasPrefab());
		StartGame();
		Engine.Run(1.5f);
		var cup = new Collision2D(GameObject.FindWithTag("FirstCupButtom").GetComponent<Collider2D>());

		// The collision is sent by name with the first cup's bottom collider. A shot comes between
		// the two landings.
		HomeBall.instance.SendMessage("OnCollisionEnter2D", cup);
		HomeBall.instance.ShootBallBasic();
		Engine.Run(0.5f);
		HomeBall.instance.SendMessage("OnCollisionEnter2D", cup);
		Engine.Run(3f);

		Audios audios = GameMgr.Instance.Audios;
		// The four clips are asserted in play order, and the home scene has been replaced by the
		// game scene.
		Assert.Equal(new[] { audios.Ice[5], audios.Punch, audios.Ice[6], audios.Pass }, audios.GetComponent<AudioSource>().playedClips);
		Assert.NotNull(Object.FindObjectOfType<GameScene>());
		Assert.Null(Object.FindObjectOfType<HomeScene>());
	}
}
