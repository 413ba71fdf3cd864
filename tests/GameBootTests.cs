/*
 * Checks what starting the game does to saved data and to scenes: an old GameDb is patched to the
 * current schema and written back, and GoToScene shows the new scene before it removes the old
 * one.
 */
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class GameBootTests : WorldTest
{
	[Fact]
	public void StartPatchesAnOldSaveAndSavesIt()
	{
		string file = Path.Combine(Application.persistentDataPath, "GameDb.json");
		string levels = string.Join(",", Enumerable.Range(0, 30).Select(i => "{\"levelNumber\":" + i + "}"));
		// Writes a schema 3 save with 30 levels and nine zero liqueur flags. With UnlockedLevel
		// 50, the patch yields schema 4, 90 levels and the first six flags set to 2.
		File.WriteAllText(file, "{\"gameDbSchemaVersion\":3,\"UnlockedLevel\":50,\"LiqueurOpen\":[0,0,0,0,0,0,0,0,0],\"levelList\":[" + levels + "]}");

		StartGame();
		Engine.Pause(true);

		GameDb saved = JsonMapper.ToObject<GameDb>(File.ReadAllText(file));
		Assert.Equal(4, saved.gameDbSchemaVersion);
		Assert.Equal(Enumerable.Range(0, 90), saved.levelList.Select(l => l.levelNumber));
		Assert.Equal(new[] { 2, 2, 2, 2, 2, 2, 0, 0, 0 }, saved.LiqueurOpen);
	}

	[Fact]
	public void GoToSceneShowsTheNewSceneBeforeRemovingTheOthers()
	{
		Resources.Add("Prefabs/Scenes/HomeScene", HomeScenePrefab());
		Resources.Add("Prefabs/Scenes/GameScene", GameSceneCanvasPrefab());
		StartGame();
		Engine.RunUntil(() => Object.FindObjectOfType<HomeScene>() != null, 1f);

		GameMgr.Instance.Scenes.GoToScene<GameScene>();
		Engine.RunUntil(() => Object.FindObjectOfType<GameScene>() != null, 1f);
		Assert.True(GameScene.instance.m_canvas.activeSelf);
		// Right after the switch both scenes exist; the home scene is gone only after another half
		// second.
		Assert.NotNull(Object.FindObjectOfType<HomeScene>());
		Engine.Run(0.5f);

		Assert.Null(Object.FindObjectOfType<HomeScene>());
	}
}
