/*
 * Drives the in-game screen for both level mode and endless mode, with the static isInLevelMode
 * flag choosing the path. On wake it resets shared static state and registers itself as the static
 * instance. In level mode it also scrolls the level menu to the highest unlocked level and slides
 * the menu board in. The option board opens and closes with tweens guarded by a changing flag, so
 * overlapping requests are ignored. Win, loss, retry and endless-run results are written into the
 * records of TechMgr.Datastore.GameDb, and several of these methods then post the data through
 * TechMgr.AnalyticsServer; leaving the screen plays a covering slide before switching to
 * HomeScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.ScrollRect;

public class GameScene : BaseScene
{
	/// <summary>
	/// Read in Awake and GoMenuOrHome to choose level or endless behaviour; being static, it keeps
	/// its value when this screen is destroyed and recreated.
	/// </summary>
	public static bool isInLevelMode = true;

	/// <summary>
	/// Set in Awake to the newest GameScene, so static callers reach the current screen's fields.
	/// </summary>
	public static GameScene instance;
	public GameObject CreateLevelPoint;
	public GameObject CreateEndlessPoint;

	public GameObject OptionBoard;
	public GameObject OptionButton;
	public GameObject CloseOptionButton;

	public GameObject LevelText;
	public GameObject RetryButton;
	public GameObject NextButton;
	public GameObject FadeImage;

	public GameObject TopLevelText;
	public GameObject TopTryText;
	public GameObject HomeSceneBlockImage;

	public GameObject UIObjects;

	public GameObject ExtraLifeEmptyHeart;
	public GameObject ExtraLifeHeart;
	public GameObject ExtraLifeCircle;
	public GameObject ExtraLifeCircleRainbow;

	public GameObject NewHighText;
	public GameObject NewHighLight;

	public GameObject HeartGroup;
	public GameObject[] ExtraLifeLittleHeart;
	public GameObject ShootButton;
	public GameObject PlayerLevelPlaceImage;

	public GameObject SuperOptionButton;
	public GameObject SuperOptionButtonImage;
	public GameObject SuperOptionText1;

	public GameObject LiqueurBoard;
	public GameObject LevelMenuBoard;

	/// <summary>
	/// Both statics are recorded into each retry session as speed and cupSize; Awake zeroes only
	/// the time value, so the size value carries over between screen instances.
	/// </summary>
	public static float rubberBandingExtraTime = 0;
	public static float rubberBandingExtraSize = 0;

	public GameObject ScrollImage;

	public static bool ifOptionOn = false;
	public static bool ifFade = false;

	public static bool GameOver = true;

	public PhysicsMaterial2D BallMaterial;

	public GameObject[] LevelButtonGroup;

	/// <summary>
	/// Stored as finalBandLevelFirstPass when a level is won for the first time.
	/// </summary>
	public static int attempNumber;

	/// <summary>
	/// True while the option board tween runs; OpenOption and CloseOption ignore calls until the
	/// tween's completion callback clears it.
	/// </summary>
	bool changing = false;

	/// <summary>
	/// Grey tints: 180/255 is about 0.71 and 49/255 about 0.19 on each channel, with alpha left at
	/// the default of 1.
	/// </summary>
	public static Color halfWhite = new Color(180.0f / 255, 180.0f / 255, 180.0f / 255);
	public static Color quarterWhite = new Color(49.0f / 255, 49.0f / 255, 49.0f / 255);

	void Awake()
	{
		// Statics outlive the scene object, so per-run values are reset here; field initialisers
		// would not run again when the screen is recreated.
		rubberBandingExtraTime = 0;
		ifOptionOn = false;
		instance = this;
		ifFade = true;

		if (isInLevelMode)
		{
			// In endless mode no coroutine starts here.
			StartCoroutine(startLevel());
		}
	}

	protected override void OnViewEnable()
	{//當 panel 啟用時呼叫 OnViewEnable，可以將 Add Listener 寫在這...

	}

	protected override void OnViewDisable()
	{//如果 panel 隱藏在這停止所有 Sound 或 Anim...

	}

	public void OpenOption()
	{
		if (!ifOptionOn && !changing)
		{
			changing = true; ifOptionOn = true;

			// GameLevel is zero-based, so level 0 is shown as 1.
			LevelText.transform.GetComponent<Text>().text = string.Format("{0}", TechMgr.Datastore.GameDb.GameLevel + 1);
			NextBottonCheck();

			OptionBoard.SetActive(true);
			// Moves the board down 6 world units over 0.4 s from wherever it is now; the back ease
			// overshoots before settling.
			LeanTween.moveY(OptionBoard, OptionBoard.transform.position.y - 6, 0.4f).setEase(LeanTweenType.easeOutBack).setOnComplete(() =>
			{
				changing = false;
			});

			OptionButton.SetActive(false);
			CloseOptionButton.SetActive(true);
		}
	}

	public void CloseOption()
	{
		if (ifOptionOn && !changing)
		{
			changing = true;
			ifOptionOn = false;

			// Reverses the open move; the board is deactivated only after the tween ends, so it
			// stays visible while sliding out.
			LeanTween.moveY(OptionBoard, OptionBoard.transform.position.y + 6, 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
			{
				changing = false;
				OptionBoard.SetActive(false);
			});

			OptionButton.SetActive(true);
			CloseOptionButton.SetActive(false);
		}
	}

	public void GoMenuOrHome()
	{
		if (isInLevelMode)
		{
			// Level mode hands control to CreateLevel's coroutine, and no results are saved on
			// this path.
			StartCoroutine(CreateLevel.instance.BackToMenu());
		}
		else
		{
			// Endless mode first raises the stored high score when the run beat it, then logs the
			// run with that outcome: 120 points against a best of 100 stores 120 and logs newHigh
			// as true, while an equal score counts as not new.
			if (GlassBallInfinity.gamePoint > TechMgr.Datastore.GameDb.endlessHighestScore)
			{
				TechMgr.Datastore.GameDb.endlessHighestScore = GlassBallInfinity.gamePoint;
				instance.saveEndlessData(true, GlassBallInfinity.instance.howManyCombo, GlassBallInfinity.instance.rocketCount,
					GlassBallInfinity.instance.balloonCount);
			}
			else instance.saveEndlessData(false, GlassBallInfinity.instance.howManyCombo, GlassBallInfinity.instance.rocketCount,
					GlassBallInfinity.instance.balloonCount);

			StartCoroutine(GoHomeAni());
		}
	}

	public void GoHome()
	{
		StartCoroutine(GoHomeAni());
	}

	public void saveLoseData()
	{
		// A passedCount above 0 means the level was beaten before, so this loss counts as a
		// subsequent retry. Only a loss before the first pass adds its time to the first-pass time.
		if (TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].passedCount > 0)
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retrySubsequentPass += 1;
		else
		{
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retryFirstPass += 1;
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].timeSpentFirstPass += Time.time - GlassBall.startTime;
		}

		TechMgr.AnalyticsServer.ConfirmImNotRobot();
		TechMgr.AnalyticsServer.PostDataToServer();
	}

	/// <summary>
	/// Unlike saveLoseData, the first-pass branch also stores attempNumber, and passedCount rises
	/// afterwards on every win, so the next call for this level takes the subsequent-retry branch.
	/// </summary>
	public void saveWinData()
	{
		if (TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].passedCount > 0)
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retrySubsequentPass += 1;
		else
		{
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].finalBandLevelFirstPass = attempNumber;
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retryFirstPass += 1;
			TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].timeSpentFirstPass += Time.time - GlassBall.startTime;
		}
		TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].passedCount++;

		TechMgr.AnalyticsServer.ConfirmImNotRobot();
		TechMgr.AnalyticsServer.PostDataToServer();
	}

	public void saveEndlessData(bool ifNewHigh, int combo, int rocket, int balloon)
	{
		// Codes 0 to 8 map to cup names, and any other code leaves the string empty; the current
		// cup becomes reachCupBottom and the next cup becomes reachCupTop.
		string startCup = string.Empty;
		string endCup = string.Empty;
		switch (GlassBallInfinity.nowCupType)
		{
			case 0:
				startCup = "First";
				break;
			case 1:
				startCup = "End";
				break;
			case 2:
				startCup = "Basic";
				break;
			case 3:
				startCup = "DoubleFloor";
				break;
			case 4:
				startCup = "FastWheel";
				break;
			case 5:
				startCup = "Tilt";
				break;
			case 6:
				startCup = "Champagne";
				break;
			case 7:
				startCup = "DoubleMoving";
				break;
			case 8:
				startCup = "Curtain";
				break;
		}
		switch (GlassBallInfinity.nextCupType)
		{
			case 0:
				endCup = "First";
				break;
			case 1:
				endCup = "End";
				break;
			case 2:
				endCup = "Basic";
				break;
			case 3:
				endCup = "DoubleFloor";
				break;
			case 4:
				endCup = "FastWheel";
				break;
			case 5:
				endCup = "Tilt";
				break;
			case 6:
				endCup = "Champagne";
				break;
			case 7:
				endCup = "DoubleMoving";
				break;
			case 8:
				endCup = "Curtain";
				break;
		}

		TechMgr.Datastore.GameDb.endlessRetrySessionList.Add(
				new GameDb.endlessRetrySession
				{
					score = GlassBallInfinity.gamePoint,
					newHigh = ifNewHigh,
					reachCupTop = endCup,
					environmentType = GlassBallInfinity.instance.TheCup.transform.GetComponent<PlayerCup>().environmentType,
					comboCount = combo,
					rocketCount = rocket,
					balloonCount = balloon,
					giftRate = TechMgr.Datastore.GameDb.endlessGiftRate,
					reachCupBottom = startCup
				}
			);

		// A death counts toward a boss only if the current cup, or else the next cup of its parent
		// FloorData, is in a boss; that cup's bossType indexes dieInBossCount.
		if (GlassBallInfinity.instance.TheCup.transform.GetComponent<PlayerCup>().inBoss)
			TechMgr.Datastore.GameDb.dieInBossCount[GlassBallInfinity.instance.TheCup.transform.GetComponent<PlayerCup>().bossType]++;
		else if (GlassBallInfinity.instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().inBoss)
			TechMgr.Datastore.GameDb.dieInBossCount[GlassBallInfinity.instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().bossType]++;

		TechMgr.AnalyticsServer.PostDataToServer();
	}

	/// <summary>
	/// Adds one retry session per call without posting to the server; the whole-game retry total
	/// rises first, so each session records the count including itself.
	/// </summary>
	public void saveRetryData(bool ifWin)
	{
		string startCup = string.Empty;
		string endCup = string.Empty;

		TechMgr.Datastore.GameDb.totalRetryTimeWholeGame++;

		// nowCupNumber counts down from the top, so the floor the ball is in counts up from the
		// bottom as Count - 1 - nowCupNumber. On a loss, the cup it aimed at is the floor above.
		int floorIndex = Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count - 1 - GlassBall.nowCupNumber;
		// This table numbers cups differently from the endless table, so the codes can't be
		// shared: here 3 is Champagne, there it is DoubleFloor.
		switch (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList[floorIndex].FloorType)
		{
			case 0:
				startCup = "First";
				break;
			case 1:
				startCup = "End";
				break;
			case 2:
				startCup = "Basic";
				break;
			case 3:
				startCup = "Champagne";
				break;
			case 4:
				startCup = "FastWheel";
				break;
			case 5:
				startCup = "DoubleMoving";
				break;
			case 6:
				startCup = "DoubleFloor";
				break;
			case 7:
				startCup = "Tilt";
				break;
			case 8:
				startCup = "Curtain";
				break;
		}
		if (!ifWin)
		{
			// Only a loss looks up the floor above, so on a win floorIndex + 1 is never read.
			switch (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList[floorIndex + 1].FloorType)
			{
				case 0:
					endCup = "First";
					break;
				case 1:
					endCup = "End";
					break;
				case 2:
					endCup = "Basic";
					break;
				case 3:
					endCup = "Champagne";
					break;
				case 4:
					endCup = "FastWheel";
					break;
				case 5:
					endCup = "DoubleMoving";
					break;
				case 6:
					endCup = "DoubleFloor";
					break;
				case 7:
					endCup = "Tilt";
					break;
				case 8:
					endCup = "Curtain";
					break;
			}
		}
		if (ifWin)
		{
			// A win records reachFloorNumber as Count - nowCupNumber, one above floorIndex: with
			// 10 floors and nowCupNumber 3, floorIndex is 6, so a win records 7 and a loss records
			// 6.
			TechMgr.Datastore.GameDb.retrySessionList.Add(
				new GameDb.retrySession
				{
					retryNumber = TechMgr.Datastore.GameDb.totalRetryTimeWholeGame,
					levelNumber = TechMgr.Datastore.GameDb.GameLevel,
					reachFloorNumber = Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count - GlassBall.nowCupNumber,
					reachCupBottom = startCup,
					reachCupTop = "WIN",
					isFail = !ifWin,
					speed = rubberBandingExtraTime,
					cupSize = rubberBandingExtraSize
				}
			);
		}
		else
		{
			TechMgr.Datastore.GameDb.retrySessionList.Add(
				new GameDb.retrySession
				{
					retryNumber = TechMgr.Datastore.GameDb.totalRetryTimeWholeGame,
					levelNumber = TechMgr.Datastore.GameDb.GameLevel,
					reachFloorNumber = floorIndex,
					reachCupBottom = startCup,
					reachCupTop = endCup,
					isFail = !ifWin,
					speed = rubberBandingExtraTime,
					cupSize = rubberBandingExtraSize,
				}
			);
		}
	}

	/// <summary>
	/// Only ever raises UnlockedLevel to the current level; replaying an earlier level leaves it
	/// unchanged.
	/// </summary>
	public void UnlockLevel()
	{
		if (TechMgr.Datastore.GameDb.GameLevel > TechMgr.Datastore.GameDb.UnlockedLevel)
			TechMgr.Datastore.GameDb.UnlockedLevel = TechMgr.Datastore.GameDb.GameLevel;
	}

	public void NextBottonCheck()
	{
		// Next shows when the current level is below the unlocked one, such as level 4 with 5
		// unlocked, or when the unlocked level is the last index of Tuner's level list.
		if (TechMgr.Datastore.GameDb.GameLevel < TechMgr.Datastore.GameDb.UnlockedLevel ||
			TechMgr.Datastore.GameDb.UnlockedLevel == Tuner.instance.LevelList.Count - 1)
			NextButton.SetActive(true);
		else NextButton.SetActive(false);
	}

	IEnumerator GoHomeAni()
	{
		yield return new WaitForEndOfFrame();

		HomeSceneBlockImage.SetActive(true);
		// The block image slides to y 0 over 0.5 s, and the wait below matches it, so the scene
		// switch happens once the slide ends.
		LeanTween.moveY(HomeSceneBlockImage, 0, 500.0f / 1000).setEase(LeanTweenType.easeOutSine);
		yield return new WaitForSeconds(500.0f / 1000);

		// Home leads back to the level menu, also after an endless run.
		isInLevelMode = true;
		// GoToScene shows HomeScene and then destroys every other BaseScene, this one included.
		Singleton<GameMgr>.Instance.Scenes.GoToScene<HomeScene>();

	}

	public IEnumerator ShowNewHigh()
	{
		// Each text swap squashes the text to zero width over 0.1 s, changes it while hidden, then
		// springs it back to full size over 0.8 s.
		LeanTween.scale(NewHighText, new Vector3(0, 1, 1), 0.1f).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(0.1f);
		instance.NewHighText.transform.GetComponent<Text>().text = "刷新成绩";
		LeanTween.scale(NewHighText, new Vector3(1, 1, 1), 0.8f).setEase(LeanTweenType.easeOutElastic);

		// The light widens threefold while its alpha is set to 1 at once and then fades to 0 over
		// 0.6 s.
		LeanTween.scaleX(NewHighLight, 3, 0.5f).setEase(LeanTweenType.easeOutCirc);
		LeanTween.alpha(NewHighLight.transform.GetComponent<RectTransform>(), 1, 0);
		LeanTween.alpha(NewHighLight.transform.GetComponent<RectTransform>(), 0, 0.6f).setEase(LeanTweenType.easeInOutSine);

		// After 7 s the same squash-and-swap replaces the message with a label followed by the
		// stored endless high score.
		yield return new WaitForSeconds(7);
		LeanTween.scale(NewHighText, new Vector3(0, 1, 1), 0.1f).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(0.1f);
		instance.NewHighText.transform.GetComponent<Text>().text = "最佳：" + TechMgr.Datastore.GameDb.endlessHighestScore;
		LeanTween.scale(NewHighText, new Vector3(1, 1, 1), 0.8f).setEase(LeanTweenType.easeOutElastic);
	}

	IEnumerator startLevel()
	{
		// Waits until the end of a rendered frame, so the positions read below come from a built
		// layout.
		yield return new WaitForEndOfFrame();

		// Resetting the scroll to 0 first means the button's world y is measured from the same
		// scroll state each time, since scrolling moves the buttons.
		LevelMenu.instance.MenuScroll.verticalNormalizedPosition = 0;
		// Ten buttons per group: UnlockedLevel 23 selects group 2, button 3, and that button's y
		// divided by one hundredth of the scroll image height becomes the normalized position.
		LevelMenu.instance.MenuScroll.verticalNormalizedPosition =
			LevelButtonGroup[(TechMgr.Datastore.GameDb.UnlockedLevel) / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.y /
			(ScrollImage.transform.GetComponent<RectTransform>().sizeDelta.y / 100);

		CreateLevelPoint.SetActive(true);
		LevelMenuBoard.SetActive(true);
		// Marks the unlocked level by placing the image 1.5 units above its button.
		PlayerLevelPlaceImage.transform.position = new Vector2(
			LevelButtonGroup[(TechMgr.Datastore.GameDb.UnlockedLevel) / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.x,
			LevelButtonGroup[(TechMgr.Datastore.GameDb.UnlockedLevel) / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.y + 1.5f);

		yield return new WaitForEndOfFrame();

		// The board slides to x 0 with an elastic ease; the 0.7 s wait matches the tween.
		LeanTween.moveX(LevelMenuBoard, 0, 0.7f).setEase(LeanTweenType.easeOutElastic);
		yield return new WaitForSeconds(0.7f);
	}

	/// <summary>
	/// Loops until the coroutine is stopped; each one-second cycle pops the image to 1.2 scale and
	/// 20 units up over 0.2 s, then bounces back over 0.8 s, filling the wait exactly.
	/// </summary>
	public IEnumerator superOptionAni()
	{
		yield return new WaitForSeconds(0.5f);
		LeanTween.scaleY(SuperOptionText1, 1, 0.8f).setEase(LeanTweenType.easeOutElastic);
		yield return new WaitForSeconds(0.2f);

		while (true)
		{
			LeanTween.scale(SuperOptionButtonImage, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
			{
				LeanTween.scale(SuperOptionButtonImage, Vector3.one, 0.8f).setEase(LeanTweenType.easeOutBounce);
			});

			LeanTween.moveLocalY(SuperOptionButtonImage, SuperOptionButtonImage.transform.localPosition.y + 20, 0.2f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
			{
				// The return target is read when the rise completes, so the image lands 20 units
				// below wherever the rise ended.
				LeanTween.moveLocalY(SuperOptionButtonImage, SuperOptionButtonImage.transform.localPosition.y - 20, 0.8f).setEase(LeanTweenType.easeOutBounce);
			});

			yield return new WaitForSeconds(1);
		}
	}
}
