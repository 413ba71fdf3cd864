/*
 * Runs every level change in the scene: it advances, rewinds, restarts or enters a level, puts a
 * new copy of the ModelLevel prefab in place and removes the old one. Most paths animate this with
 * LeanTween. The level index lives in TechMgr.Datastore.GameDb, and each level's boss flag is read
 * from Tuner's LevelList. createLevel and EnterTheLevel start long coroutines: LevelUp, BackToMenu
 * and UnlockACocktailAndGoBackToLevel. The changing flag blocks a second transition from starting
 * while one is running. The static CurrentLevel and PrevLevel fields pass the live and outgoing
 * level objects from one coroutine to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu buttons are found throughout as LevelButtonGroup[n / 10] and then Buttons[n % 10], so each
/// group holds ten buttons. For example, index 23 picks group 2 and button 3.
/// </summary>
public class CreateLevel : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts can call this component without holding a reference to it.
    /// </summary>
    public static CreateLevel instance;

    /// <summary>
    /// Overlay that WhiteAni fades in and out to hide a level being swapped.
    /// </summary>
    public GameObject WhiteImage;

    /// <summary>
    /// Prefab that every transition copies as a child of this transform to build a fresh level.
    /// </summary>
    public GameObject ModelLevel;
    /// <summary>
    /// The level object now on screen. It is static, so every transition coroutine reads and
    /// replaces the same reference.
    /// </summary>
    public static GameObject CurrentLevel;
    /// <summary>
    /// The outgoing level, kept only until a transition slides it away and destroys it. Once
    /// destroyed, it compares equal to null under Unity's object equality, and the null checks
    /// below depend on that.
    /// </summary>
    public static GameObject PrevLevel;

    /// <summary>
    /// Banner shown over a new level. Each LevelUp-style transition recolours it to opaque dark
    /// grey and later fades it to zero alpha.
    /// </summary>
    public GameObject LevelBlock;
    /// <summary>
    /// Upper banner line, set to the level label with the 1-based level number.
    /// </summary>
    public GameObject LevelBlockText;
    /// <summary>
    /// Lower banner line: a large heading for boss levels, otherwise the level number with a fixed
    /// suffix.
    /// </summary>
    public GameObject LevelBlockText2;

    public GameObject ResultButton;
    public GameObject[] FloorPrefab;
    public GameObject[] CocktailFloorPrefab;
    public GameObject[] WindZone;

    /// <summary>
    /// Two images that RainbowAni scrolls side by side behind the boss banner. Index 0 and index 1
    /// are both always used.
    /// </summary>
    public GameObject[] BossTextRainbow;

    /// <summary>
    /// True while a transition runs. createLevel, fastCreateLevel, fastPrevLevel and EnterTheLevel
    /// do nothing while it is set, so a double tap cannot start two level builds.
    /// </summary>
    private bool changing;
    /// <summary>
    /// Seconds each rainbow image takes to move one 760-unit step in RainbowAni.
    /// </summary>
    private float colorFlowTime = 3f;
    /// <summary>
    /// LevelUp and BackToMenu set this to true. Nothing in this class sets it back to false.
    /// </summary>
    public static bool ifLevelUpStall = false;

    /// <summary>
    /// Light red: full red with green and blue at 100/255.
    /// </summary>
    public static Color myRed = new Color(255 / 255f, 100f / 255f, 100f / 255f);

    /// <summary>
    /// Registers the singleton before any Start runs, so other components' Start methods can
    /// already use instance.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    void Start () {
		
	}

    /// <summary>
    /// Entry point after a level is finished. It moves to the next index and refreshes the menu
    /// buttons. It then picks a follow-up: a plain return to the menu, the special path when the
    /// unlocked count reaches 5, a boss unlock that shows the cocktail collection, or a normal
    /// animated level-up.
    /// </summary>
    public void createLevel()
    {
        // Read before UnlockLevel runs, so the comparison below can tell whether finishing this
        // level unlocked a new one.
        int prevUnlockLevel = TechMgr.Datastore.GameDb.UnlockedLevel;

        if (!changing)
        {
            TechMgr.Datastore.GameDb.GameLevel += 1;
            // Wraps past the last level. With 90 levels, index 89 becomes 90 and then 0.
            TechMgr.Datastore.GameDb.GameLevel = TechMgr.Datastore.GameDb.GameLevel % Tuner.instance.LevelList.Count;

            // May raise UnlockedLevel; the branch below reacts to whether it changed.
            GameScene.instance.UnlockLevel();

            GameScene.instance.NextBottonCheck();

            // Passes the new level's button to the menu, using the ten-per-group mapping.
            LevelMenu.instance.UnlockLevel(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10]);

            // Only a newly unlocked level leads to the level-up animations; otherwise the player
            // just goes back to the menu.
            if (prevUnlockLevel != TechMgr.Datastore.GameDb.UnlockedLevel)
            {
                // When the unlocked count reaches exactly 5, the marker is placed at once instead
                // of tweened, and the extra option button is shown along with the menu.
                if (TechMgr.Datastore.GameDb.UnlockedLevel == 5)
                {
                    // The marker takes its x from the unlocked level's button and its y (raised by
                    // 1.5) and z from the current level's button.
                    GameScene.instance.PlayerLevelPlaceImage.transform.position = new Vector3(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.x,
                                                                          GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.y + 1.5f,
                                                                          GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.z);
                    StartCoroutine(BackToMenu());
                    GameScene.instance.SuperOptionButton.SetActive(true);
                    StartCoroutine(GameScene.instance.superOptionAni());
                }
                else
                {

                    // UnlockedLevel - 1 is the level just opened up. If that entry is a boss, the
                    // collection screen plays before the next level is built.
                    if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.UnlockedLevel - 1].isBoss)
                    {
                        StartCoroutine(UnlockACocktailAndGoBackToLevel());
                    }
                    else
                    {
                        
                        StartCoroutine(LevelUp());
                    }
                }


            }
            else
            {
                // Nothing new was unlocked, so the level is torn down and the menu shown, with no
                // new level built.
                StartCoroutine(BackToMenu());
            }

        }
    }


    /// <summary>
    /// Moves to the next level instantly: it updates the labels and rebuilds the level with no menu
    /// or banner animation, and does not call UnlockLevel. The index wraps to 0 past the end, as in
    /// createLevel.
    /// </summary>
    public void fastCreateLevel()
    {
        if (!changing)
        {
            TechMgr.Datastore.GameDb.GameLevel += 1;
            TechMgr.Datastore.GameDb.GameLevel = TechMgr.Datastore.GameDb.GameLevel % Tuner.instance.LevelList.Count;

            GameScene.instance.NextBottonCheck();

            // Labels show the level 1-based, so index 0 reads as 1.
            GameScene.instance.TopLevelText.transform.GetComponent<Text>().text = string.Format("关卡: {0}", TechMgr.Datastore.GameDb.GameLevel + 1);
            GameScene.instance.LevelText.transform.GetComponent<Text>().text = string.Format("{0}", TechMgr.Datastore.GameDb.GameLevel + 1);
            StartCoroutine(FastLevelUp());
        }
    }

    /// <summary>
    /// Steps one level back and rebuilds it instantly through FastLevelDown.
    /// </summary>
    public void fastPrevLevel()
    {
        if ( !changing)
        {
            TechMgr.Datastore.GameDb.GameLevel -= 1;
            // Stepping back from index 0 gives -1, which is replaced by UnlockedLevel rather than
            // the last index in the list.
            if (TechMgr.Datastore.GameDb.GameLevel < 0 )
            {
                TechMgr.Datastore.GameDb.GameLevel = TechMgr.Datastore.GameDb.UnlockedLevel;
            }

            GameScene.instance.NextBottonCheck();

            GameScene.instance.TopLevelText.transform.GetComponent<Text>().text = string.Format("关卡: {0}", TechMgr.Datastore.GameDb.GameLevel + 1);
            GameScene.instance.LevelText.transform.GetComponent<Text>().text = string.Format("{0}", TechMgr.Datastore.GameDb.GameLevel + 1);
            StartCoroutine(FastLevelDown());
        }
    }

    /// <summary>
    /// Restarts the current level behind a white flash. It does not check changing, so it can
    /// overlap a running transition.
    /// </summary>
    public void RestartLevel()
    {
        GameScene.instance.TopLevelText.transform.GetComponent<Text>().text = string.Format("关卡: {0}", TechMgr.Datastore.GameDb.GameLevel + 1);
        // Marks the ball with the PassBall tag before its level is replaced.
        GlassBall.instance.transform.tag = "PassBall";
        StartCoroutine(WhiteAni());
    }

    /// <summary>
    /// Called from a menu button. It stores targetLevel as the level to play, plays a press
    /// animation on that button and then builds the level through LevelUp.
    /// </summary>
    public void EnterTheLevel(int targetLevel, GameObject thisButton)
    {
        if ( !changing)
        {
            // Stopping by name works because BackToMenu starts nowButtonAni by name; that stops
            // the pulse loop.
            StopCoroutine("nowButtonAni");
            // Cancels the pulse tweens already running on the unlocked button and the marker, so
            // they stop where they are instead of finishing.
            LeanTween.cancel(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10]);
            LeanTween.cancel(GameScene.instance.PlayerLevelPlaceImage);

            TechMgr.Datastore.GameDb.GameLevel = targetLevel;

            // The button's own colour is captured first, so the second leg of the colour tween
            // returns the button to it.
            Color tmpColor = thisButton.transform.GetComponent<Image>().color;
            Color lightColor = new Color(51 / 255f, 51 / 255f, 51 / 255f);

            // Each press effect has two legs: 0.15 s out with easeOutSine, then 0.6 s back with
            // easeOutBounce, 0.75 s in all. This leg darkens the button to grey.
            LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                            lightColor,
                            .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
                            {
                                LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                                                tmpColor,
                                                .6f)
                                         .setEase(LeanTweenType.easeOutBounce);

                            });
            LeanTween.scale(thisButton, new Vector3(1.2f, 1.2f, 1.2f), .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                LeanTween.scale(thisButton, Vector3.one, .6f).setEase(LeanTweenType.easeOutBounce);
            });

            // The return leg reads localPosition when the first leg ends, at start + 50, so moving
            // down 50 lands it back where it began.
            LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y + 50, .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y - 50, .6f).setEase(LeanTweenType.easeOutBounce);
            });

            // The shadow's y offset deepens from -10 to -60 and bounces back. The x offset and
            // shadow alpha below do the same from 10 to 20 and from 1 to 0.5.
            LeanTween.value(thisButton, -10, -60, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, -60, -10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
                });

            });

            LeanTween.value(thisButton, 10, 20, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, 20, 10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
                });

            });

            LeanTween.value(thisButton, 1f, .5f, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, .5f, 1f, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
                });

            });

            // The press animation keeps running while LevelUp waits its first 0.7 s.
            StartCoroutine(LevelUp());
        }
    }

    /// <summary>
    /// Full animated change to the level at GameLevel. It tears down any level in play and shows
    /// the menu board with the marker and the unlocked button. It then slides a new level in from
    /// the right, shows the banner, fades it out and destroys the old level.
    /// </summary>
    IEnumerator LevelUp()
    {
        // Set first so no other transition starts during the roughly 4 s this runs.
        changing = true;

        // Gives a button press from EnterTheLevel time to play before anything else changes.
        yield return new WaitForSeconds(.7f);

        //改換關卡字眼
        GameScene.instance.TopLevelText.transform.GetComponent<Text>().text = string.Format("关卡: {0}", TechMgr.Datastore.GameDb.GameLevel + 1);
        GameScene.instance.LevelText.transform.GetComponent<Text>().text = string.Format("{0}", TechMgr.Datastore.GameDb.GameLevel + 1);

        // One frame after the labels change, the attempt count, rubber-banding time and stall flag
        // are reset for the new level.
        yield return new WaitForEndOfFrame();

        GameScene.attempNumber = 0;
        GameScene.instance.TopTryText.transform.GetComponent<Text>().text = string.Format("尝试 : {0}", GameScene.attempNumber);
        GameScene.rubberBandingExtraTime = 0f;
        ifLevelUpStall = true;

        // A level is in play. The ball is tagged, its hand hidden and every Cup-tagged object told
        // to stop. LeanTween.cancelAll then halts every running tween, on any object.
        if (CurrentLevel != null)
        {

            GlassBall.instance.transform.tag = "PassBall";
            if (GlassBall.instance.Hand != null)
            {
                GlassBall.instance.Hand.SetActive(false);
            }

            GameObject[] currentCups = GameObject.FindGameObjectsWithTag("Cup");
            for (int i = 0; i < currentCups.Length; i++)
            {
                currentCups[i].transform.GetComponent<PlayerCup>().Stop = true;
            }

            LeanTween.cancelAll();
            // The live level becomes the one to slide out and destroy.
            PrevLevel = CurrentLevel;
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        // PrevLevel compares as null on the very first level, and also after BackToMenu, which has
        // already destroyed it and left the board showing. In those cases the menu steps are
        // skipped.
        if (PrevLevel != null)
        {
            GameScene.instance.LevelMenuBoard.SetActive(true);

            // Setting 0 first forces the scroll view to update even if the computed value equals
            // the current one.
            LevelMenu.instance.MenuScroll.verticalNormalizedPosition = 0f;
            // The scroll position is the unlocked button's world y over one hundredth of the
            // ScrollImage height. A button at y 12 with a height of 2400 gives 12 / 24 = 0.5.
            LevelMenu.instance.MenuScroll.verticalNormalizedPosition = GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.y / (GameScene.instance.ScrollImage.transform.GetComponent<RectTransform>().sizeDelta.y / 100);

            LeanTween.moveX(GameScene.instance.LevelMenuBoard, 0, 0.3f).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(.3f);

            // Tweens the marker over 0.5 s to the spot that createLevel sets directly for the
            // fifth unlock.
            LeanTween.move(GameScene.instance.PlayerLevelPlaceImage, new Vector3(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.x,
                                                                  GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.y + 1.5f,
                                                                  GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.z), 0.5f).setEase(LeanTweenType.easeInOutSine);

            // Boss levels also play the unlock animation on the unlocked button's BossLevelButton.
            if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
            {
                StartCoroutine(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponent<BossLevelButton>().unlockLevelAni());
            }


            // Waits for the marker move to finish before pressing the unlocked button.
            yield return new WaitForSeconds(.7f);

            // Same 0.75 s press animation as in EnterTheLevel, this time on the newly unlocked
            // button.
            GameObject thisButton = GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10];
            Color tmpColor = thisButton.transform.GetComponent<Image>().color;
            Color lightColor = new Color(51 / 255f, 51 / 255f, 51 / 255f);

            LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                            lightColor,
                            .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
                            {
                                LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                                                tmpColor,
                                                .6f)
                                         .setEase(LeanTweenType.easeOutBounce);

                            });
            LeanTween.scale(thisButton, new Vector3(1.2f, 1.2f, 1.2f), .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                LeanTween.scale(thisButton, Vector3.one, .6f).setEase(LeanTweenType.easeOutBounce);
            });

            LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y + 50, .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y - 50, .6f).setEase(LeanTweenType.easeOutBounce);
            });

            LeanTween.value(thisButton, -10, -60, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, -60, -10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
                });

            });

            LeanTween.value(thisButton, 10, 20, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, 20, 10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
                });

            });

            LeanTween.value(thisButton, 1f, .5f, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
            }).setOnComplete(() =>
            {
                LeanTween.value(thisButton, .5f, 1f, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
                {
                    thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
                });

            });

            // 0.85 s covers the 0.75 s press with a short pause before the new level appears.
            yield return new WaitForSeconds(.85f);
        }

        //創建新關卡
        CurrentLevel = Instantiate(ModelLevel, transform);

        // The copy starts one screen width to the right of the parent origin and slides to 0 in
        // 0.3 s.
        CurrentLevel.transform.localPosition = new Vector3( Screen.width , 0, 0);
        LeanTween.moveLocalX(CurrentLevel, 0, 0.3f).setEase(LeanTweenType.easeInOutSine);

        // Shown here and hidden again by the fade at the end.
        LevelBlock.SetActive(true);

        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            // Setting the text colours also replaces the zero alpha that the previous banner
            // fade-out left on both lines.
            LevelBlockText.transform.GetComponent<Text>().color = Color.white;
            LevelBlockText2.transform.GetComponent<Text>().color = Color.white;
            BossTextRainbow[0].SetActive(true);
            BossTextRainbow[1].SetActive(true);
            BossTextRainbow[0].transform.GetComponent<Image>().color = Color.white;
            BossTextRainbow[1].transform.GetComponent<Image>().color = Color.white;
            // Started by name, so the banner fade-out can stop it by name.
            StartCoroutine("RainbowAni");
            LevelBlockText2.transform.GetComponent<Text>().fontSize = 200;
            LevelBlockText2.transform.GetComponent<Text>().text = "高级关卡";
        }
        else
        {
            LevelBlockText.transform.GetComponent<Text>().color = Color.white;
            LevelBlockText2.transform.GetComponent<Text>().color = GameScene.halfWhite;
            BossTextRainbow[0].SetActive(false);
            BossTextRainbow[1].SetActive(false);
            LevelBlockText2.transform.GetComponent<Text>().fontSize = 100;
            // Normal levels show the 1-based number joined to a fixed suffix at half-white, in a
            // smaller font.
            LevelBlockText2.transform.GetComponent<Text>().text = (TechMgr.Datastore.GameDb.GameLevel + 1).ToString() + "--" + "90";

        }

        //重製文字位置
        LevelBlockText.transform.localPosition = new Vector3(Screen.width, LevelBlockText.transform.localPosition.y, 0);

        // Both banner lines are parked one screen width to the right, ready to slide in.
        LevelBlockText2.transform.localPosition = new Vector3(Screen.width, LevelBlockText2.transform.localPosition.y, 0);

        LevelBlockText.transform.GetComponent<Text>().text = string.Format("关卡 {0}", TechMgr.Datastore.GameDb.GameLevel + 1);

        //改變遮罩顏色
        LeanTween.color(LevelBlock.transform.GetComponent<RectTransform>(),
            new Color(38 / 255f, 38 / 255f, 38 / 255f), 0.3f).setEase(LeanTweenType.easeInOutSine);

        // The banner colour tween (0.3 s) is done by the end of this wait.
        yield return new WaitForSeconds(.5f);

        // Brings the in-game UI back to x 0 and sends the menu board left with a back-ease,
        // deactivating it once off screen.
        LeanTween.moveX(GameScene.instance.UIObjects, 0, .3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveX(GameScene.instance.LevelMenuBoard, -20, .5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            GameScene.instance.LevelMenuBoard.SetActive(false);
        });

        //刪除舊關卡
        if ( PrevLevel != null)
        {
            // Slides the old level out to the left as the new one settles.
            LeanTween.moveLocalX(PrevLevel, -Screen.width, 0.3f).setEase(LeanTweenType.easeInOutSine);
        }
        else
        {
            yield return new WaitForSeconds(.1f);
        }

        // Both banner lines spring to the centre over 0.8 s, then hold until the 1 s wait ends.
        LeanTween.moveLocalX(LevelBlockText, 0, .8f).setEase(LeanTweenType.easeOutElastic);

        LeanTween.moveLocalX(LevelBlockText2, 0, .8f).setEase(LeanTweenType.easeOutElastic);

        yield return new WaitForSeconds(1f);

        LeanTween.textAlpha(LevelBlockText.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine);

        // The rainbow loop is stopped only after the text has faded, so the stripes keep moving
        // while they fade.
        LeanTween.textAlpha(LevelBlockText2.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(()=>
        {
            if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
            {
                StopCoroutine("RainbowAni");
            }
        });
        // Fades the rainbow images over the same 0.5 s as the text.
        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            LeanTween.alpha(BossTextRainbow[0].transform.GetComponent<RectTransform>(), 0f, .5f).setEase(LeanTweenType.easeInOutSine);
            LeanTween.alpha(BossTextRainbow[1].transform.GetComponent<RectTransform>(), 0f, .5f).setEase(LeanTweenType.easeInOutSine);
        }


        yield return new WaitForSeconds(.2f);

        // The banner fades to zero alpha, then is hidden and its scale reset. The next transition
        // restores its alpha with the colour tween above.
        LeanTween.alpha(LevelBlock.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            LevelBlock.SetActive(false);
            LevelBlock.transform.localScale = Vector3.one;
        });



        // The old level started sliding out more than 1 s earlier, so it is already off screen.
        Destroy(PrevLevel);



        // Released while the banner fade is still running; the fade completes by itself.
        changing = false;
    }

    /// <summary>
    /// Tears down the level in play and shows the level menu. It restarts the pulse on the unlocked
    /// button and builds no new level.
    /// </summary>
    public IEnumerator BackToMenu()
    {
        yield return new WaitForEndOfFrame();
        // Started by name so EnterTheLevel can stop it with StopCoroutine and the same string.
        StartCoroutine("nowButtonAni");

        changing = true;
        ifLevelUpStall = true;

        // Same teardown as in LevelUp: the ball is tagged, its hand hidden, the cups stopped and
        // every tween cancelled.
        if (CurrentLevel != null)
        {

            GlassBall.instance.transform.tag = "PassBall";
            if (GlassBall.instance.Hand != null)
            {
                GlassBall.instance.Hand.SetActive(false);
            }

            GameObject[] currentCups = GameObject.FindGameObjectsWithTag("Cup");
            for ( int i = 0 ; i < currentCups.Length ; i++ )
            {
                currentCups[i].transform.GetComponent<PlayerCup>().Stop = true;
            }

            LeanTween.cancelAll();
            PrevLevel = CurrentLevel;
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        // Moves the fade image to a fixed world y over 0.5 s while the in-game UI slides off to x
        // 20.
        LeanTween.moveY(GameScene.instance.FadeImage, 17.36f, 0.5f).setEase(LeanTweenType.easeInOutSine);

        LeanTween.moveX(GameScene.instance.UIObjects, 20, .3f).setEase(LeanTweenType.easeOutSine);

        // The board is scrolled to the current level's button here, where LevelUp scrolls to the
        // unlocked one.
        if (PrevLevel != null)
        {

            GameScene.instance.LevelMenuBoard.SetActive(true);

            LevelMenu.instance.MenuScroll.verticalNormalizedPosition = 0f;
            LevelMenu.instance.MenuScroll.verticalNormalizedPosition = GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.y / (GameScene.instance.ScrollImage.transform.GetComponent<RectTransform>().sizeDelta.y / 100);

            LeanTween.moveX(GameScene.instance.LevelMenuBoard, 0, 0.3f).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(.3f);

        }

        if (PrevLevel != null)
        {
            // Slides the old level out to the left.
            LeanTween.moveLocalX(PrevLevel, -Screen.width, 0.3f).setEase(LeanTweenType.easeInOutSine);
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        // After this, CurrentLevel and PrevLevel both refer to the same destroyed object, so both
        // compare as null in the next transition.
        Destroy(PrevLevel);

        changing = false;
    }

    /// <summary>
    /// Instant rebuild for fastCreateLevel. It resets the attempt data, swaps the level copy and
    /// destroys the old one, with no tweens, teardown of the cups or menu steps.
    /// </summary>
    IEnumerator FastLevelUp()
    {
        GameScene.attempNumber = 0;
        GameScene.instance.TopTryText.transform.GetComponent<Text>().text = string.Format("尝试 : {0}", GameScene.attempNumber);
        GameScene.rubberBandingExtraTime = 0f;
        changing = true;

        if (CurrentLevel != null)
        {
            GlassBall.instance.transform.tag = "PassBall";
            PrevLevel = CurrentLevel;
        }

        // The new level is built one frame after the old one is marked, with the ball tagged
        // first.
        yield return new WaitForEndOfFrame();

        //創建新關卡
        CurrentLevel = Instantiate(ModelLevel, transform);

        // Takes out the old level straight away, as there is no slide-out.
        Destroy(PrevLevel);

        changing = false;
    }
    /// <summary>
    /// Same steps as FastLevelUp. It is used by fastPrevLevel after the index has been moved back.
    /// </summary>
    IEnumerator FastLevelDown()
    {
        GameScene.attempNumber = 0;
        GameScene.instance.TopTryText.transform.GetComponent<Text>().text = string.Format("尝试 : {0}", GameScene.attempNumber);
        GameScene.rubberBandingExtraTime = 0f;
        changing = true;

        if (CurrentLevel != null)
        {
            GlassBall.instance.transform.tag = "PassBall";
            PrevLevel = CurrentLevel;
        }
        
        yield return new WaitForEndOfFrame();

        //創建新關卡
        CurrentLevel = Instantiate(ModelLevel, transform);

        Destroy(PrevLevel);

        changing = false;
    }

    /// <summary>
    /// Fades the white overlay in over 0.1 s, swaps the level copy while the screen is hidden, then
    /// fades back out over 0.1 s.
    /// </summary>
    IEnumerator WhiteAni()
    {
        WhiteImage.SetActive(true);
        LeanTween.alpha(WhiteImage.transform.GetComponent<RectTransform>(), 1f, 0.1f).setEase(LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(.1f);
        // CurrentLevel must hold a live level here, since PrevLevel.transform is read just below.
        PrevLevel = CurrentLevel;
        //創建新關卡
        CurrentLevel = Instantiate(ModelLevel, transform);
        Destroy(PrevLevel.transform.gameObject);


        // The new level is already in place, so the fade-out shows it.
        LeanTween.alpha(WhiteImage.transform.GetComponent<RectTransform>(), 0f, 0.1f).setEase(LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(.1f);

        // The overlay is switched off only after its fade-out ends.
        WhiteImage.SetActive(false);
    }

    /// <summary>
    /// Endless scroll of two images for the boss banner. It runs until StopCoroutine("RainbowAni")
    /// is called, so it must be started by name.
    /// </summary>
    IEnumerator RainbowAni()
    {
        // Image 0 starts at x 0 and image 1 at x 760, side by side.
        BossTextRainbow[0].transform.localPosition = new Vector3(0, BossTextRainbow[0].transform.localPosition.y, BossTextRainbow[0].transform.localPosition.z);
        BossTextRainbow[1].transform.localPosition = new Vector3(760, BossTextRainbow[1].transform.localPosition.y, BossTextRainbow[1].transform.localPosition.z);
        yield return new WaitForEndOfFrame();
        // Each step moves both images left by 760 over colorFlowTime. The one that reaches -760
        // jumps back to 760. Trace: (0, 760) to (-760, 0), then image 0 jumps to 760; (760, 0) to
        // (0, -760), then image 1 jumps to 760.
        while (true)
        {
            LeanTween.moveLocalX(BossTextRainbow[0], -760f, colorFlowTime);
            LeanTween.moveLocalX(BossTextRainbow[1], 0f, colorFlowTime);
            yield return new WaitForSeconds(colorFlowTime);
            // Image 0 has just left on the left; it is put behind image 1 so the strip has no gap.
            BossTextRainbow[0].transform.localPosition = new Vector3(760, BossTextRainbow[0].transform.localPosition.y, BossTextRainbow[0].transform.localPosition.z);
            LeanTween.moveLocalX(BossTextRainbow[0], 0f, colorFlowTime);
            LeanTween.moveLocalX(BossTextRainbow[1], -760f, colorFlowTime);
            yield return new WaitForSeconds(colorFlowTime);
            // Image 1 likewise goes back behind image 0, which returns the pair to the start
            // layout.
            BossTextRainbow[1].transform.localPosition = new Vector3(760, BossTextRainbow[1].transform.localPosition.y, BossTextRainbow[1].transform.localPosition.z);
        }
    }

    /// <summary>
    /// Boss path from createLevel. It runs BackToMenu and shows the cocktail collection for 3 s. It
    /// then plays the same marker, button and banner steps as LevelUp to build the level at
    /// GameLevel.
    /// </summary>
    IEnumerator UnlockACocktailAndGoBackToLevel()
    {
        changing = true;
        // Uses up one of the stored collection counts.
        TechMgr.Datastore.GameDb.intoCollectionTime -= 1;

        // BackToMenu runs alongside this coroutine and clears changing when it ends. This one sets
        // the flag again then, so no level button is taken until its own final write.
        Coroutine backToMenu = StartCoroutine(BackToMenu());

        GameScene.instance.LiqueurBoard.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        yield return backToMenu;
        changing = true;

        // The collection's close button is hidden while it shows on its own, then brought back
        // once it closes.
        LiqueurCollection.instance.CloseButton.SetActive(false);

		LiqueurCollection.instance.showLiqueurCollection();


        


        // The collection stays on screen for 3 s, and its closing gets 0.7 s.
        yield return new WaitForSeconds(3f);

		LiqueurCollection.instance.closeLiqueurCollection();

        yield return new WaitForSeconds(0.7f);

        LiqueurCollection.instance.CloseButton.SetActive(true);


        // From here to the new level the steps match LevelUp: the marker tween, the boss unlock
        // animation and the 0.75 s press on the unlocked button.
        LeanTween.move(GameScene.instance.PlayerLevelPlaceImage, new Vector3(  GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].transform.position.x,
                                                                          GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.y + 1.5f,
                                                                          GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.GameLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.GameLevel % 10].transform.position.z), 0.5f).setEase(LeanTweenType.easeInOutSine);

        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            StartCoroutine(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponent<BossLevelButton>().unlockLevelAni());
        }


        yield return new WaitForSeconds(.7f);

        GameObject thisButton = GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10];
        Color tmpColor = thisButton.transform.GetComponent<Image>().color;
        Color lightColor = new Color(51 / 255f, 51 / 255f, 51 / 255f);

        LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                        lightColor,
                        .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
                        {
                            LeanTween.color(thisButton.transform.GetComponent<RectTransform>(),
                                            tmpColor,
                                            .6f)
                                     .setEase(LeanTweenType.easeOutBounce);

                        });
        LeanTween.scale(thisButton, new Vector3(1.2f, 1.2f, 1.2f), .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
        {
            LeanTween.scale(thisButton, Vector3.one, .6f).setEase(LeanTweenType.easeOutBounce);
        });

        LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y + 50, .15f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
        {
            LeanTween.moveLocalY(thisButton, thisButton.transform.localPosition.y - 50, .6f).setEase(LeanTweenType.easeOutBounce);
        });

        LeanTween.value(thisButton, -10, -60, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
        {
            thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
        }).setOnComplete(() =>
        {
            LeanTween.value(thisButton, -60, -10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(thisButton.transform.GetComponent<Shadow>().effectDistance.x, value);
            });

        });

        LeanTween.value(thisButton, 10, 20, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
        {
            thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
        }).setOnComplete(() =>
        {
            LeanTween.value(thisButton, 20, 10, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectDistance = new Vector2(value, thisButton.transform.GetComponent<Shadow>().effectDistance.y);
            });

        });

        LeanTween.value(thisButton, 1f, .5f, .15f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float value) =>
        {
            thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
        }).setOnComplete(() =>
        {
            LeanTween.value(thisButton, .5f, 1f, .6f).setEase(LeanTweenType.easeOutBounce).setOnUpdate((float value) =>
            {
                thisButton.transform.GetComponent<Shadow>().effectColor = new Color(28 / 255f, 28 / 255f, 28 / 255f, value);
            });

        });

        // 0.85 s covers the 0.75 s press.
        yield return new WaitForSeconds(.85f);

        //創建新關卡
        CurrentLevel = Instantiate(ModelLevel, transform);

        // The new level starts one screen width to the right and slides to 0.
        CurrentLevel.transform.localPosition = new Vector3(Screen.width, 0, 0);
        LeanTween.moveLocalX(CurrentLevel, 0, 0.3f).setEase(LeanTweenType.easeInOutSine);

        LevelBlock.SetActive(true);

        // Same banner setup as in LevelUp, restoring text alpha and choosing the boss or normal
        // style.
        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            LevelBlockText.transform.GetComponent<Text>().color = Color.white;
            LevelBlockText2.transform.GetComponent<Text>().color = Color.white;
            BossTextRainbow[0].SetActive(true);
            BossTextRainbow[1].SetActive(true);
            BossTextRainbow[0].transform.GetComponent<Image>().color = Color.white;
            BossTextRainbow[1].transform.GetComponent<Image>().color = Color.white;
            StartCoroutine("RainbowAni");
            LevelBlockText2.transform.GetComponent<Text>().fontSize = 200;
            LevelBlockText2.transform.GetComponent<Text>().text = "高级关卡";
        }
        else
        {
            LevelBlockText.transform.GetComponent<Text>().color = Color.white;
            LevelBlockText2.transform.GetComponent<Text>().color = GameScene.halfWhite;
            BossTextRainbow[0].SetActive(false);
            BossTextRainbow[1].SetActive(false);
            LevelBlockText2.transform.GetComponent<Text>().fontSize = 100;
            LevelBlockText2.transform.GetComponent<Text>().text = (TechMgr.Datastore.GameDb.GameLevel + 1).ToString() + "--" + "90";

        }

        //重製文字位置
        LevelBlockText.transform.localPosition = new Vector3(Screen.width, LevelBlockText.transform.localPosition.y, 0);

        // Both banner lines are parked off to the right before sliding in.
        LevelBlockText2.transform.localPosition = new Vector3(Screen.width, LevelBlockText2.transform.localPosition.y, 0);

        LevelBlockText.transform.GetComponent<Text>().text = string.Format("关卡 {0}", TechMgr.Datastore.GameDb.GameLevel + 1);

        //改變遮罩顏色
        LeanTween.color(LevelBlock.transform.GetComponent<RectTransform>(),
            new Color(38 / 255f, 38 / 255f, 38 / 255f), 0.3f).setEase(LeanTweenType.easeInOutSine);

        // Lets the banner colour tween finish.
        yield return new WaitForSeconds(.5f);

        //改換關卡字眼
        GameScene.instance.TopLevelText.transform.GetComponent<Text>().text = string.Format("关卡: {0}", TechMgr.Datastore.GameDb.GameLevel + 1);
        // The labels change only now, while LevelUp changes them at its start. The attempt counter
        // and rubber-banding time are not reset on this path.
        GameScene.instance.LevelText.transform.GetComponent<Text>().text = string.Format("{0}", TechMgr.Datastore.GameDb.GameLevel + 1);

        // Brings the in-game UI back and sends the menu board off to the left, deactivating it
        // when done.
        LeanTween.moveX(GameScene.instance.UIObjects, 0, .3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveX(GameScene.instance.LevelMenuBoard, -20, .5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            GameScene.instance.LevelMenuBoard.SetActive(false);


        });

        //刪除舊關卡
        if (PrevLevel != null)
        {
            // BackToMenu has already destroyed the old level, so PrevLevel compares as null and
            // the 0.1 s wait runs instead.
            LeanTween.moveLocalX(PrevLevel, -Screen.width, 0.3f).setEase(LeanTweenType.easeInOutSine);
        }
        else
        {
            yield return new WaitForSeconds(.1f);
        }

        // Both banner lines spring in over 0.8 s and hold for 1 s.
        LeanTween.moveLocalX(LevelBlockText, 0, .8f).setEase(LeanTweenType.easeOutElastic);

        LeanTween.moveLocalX(LevelBlockText2, 0, .8f).setEase(LeanTweenType.easeOutElastic);

        yield return new WaitForSeconds(1f);

        LeanTween.textAlpha(LevelBlockText.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine);
        // The rainbow loop is stopped once the text fade ends.
        LeanTween.textAlpha(LevelBlockText2.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
            {
                StopCoroutine("RainbowAni");
            }
        });
        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            LeanTween.alpha(BossTextRainbow[0].transform.GetComponent<RectTransform>(), 0f, .5f).setEase(LeanTweenType.easeInOutSine);
            LeanTween.alpha(BossTextRainbow[1].transform.GetComponent<RectTransform>(), 0f, .5f).setEase(LeanTweenType.easeInOutSine);
        }

        yield return new WaitForSeconds(.2f);

        // Fades the banner out, then hides it and resets its scale.
        LeanTween.alpha(LevelBlock.transform.GetComponent<RectTransform>(), 0, .5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            LevelBlock.SetActive(false);
            LevelBlock.transform.localScale = Vector3.one;
        });
        Destroy(PrevLevel);
        // Cleared last, since the final step above set the flag again after BackToMenu cleared it.
        changing = false;
    }

    /// <summary>
    /// Endless 2 s pulse that marks the next level to play. It is started by name from BackToMenu
    /// and stopped by name in EnterTheLevel, which also cancels its tweens.
    /// </summary>
    IEnumerator nowButtonAni()
    {
        while (true)
        {
            // The unlocked button and its child Text both grow to 1.1 over 0.5 s and shrink back
            // over the next 0.5 s.
            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10], new Vector3(1.1f, 1.1f, 1.1f), .5f).setEase(LeanTweenType.easeOutSine);
            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponentInChildren<Text>().transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(.5f);

            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10], Vector3.one, .5f).setEase(LeanTweenType.easeInSine);
            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponentInChildren<Text>().transform.gameObject, Vector3.one, .5f).setEase(LeanTweenType.easeInSine);


            yield return new WaitForSeconds(.5f);


            // The marker hops 70 up and grows to 1.2 over 0.25 s, then falls back with a bounce
            // over 1 s while the button pulses a second time.
            LeanTween.scale(GameScene.instance.PlayerLevelPlaceImage, new Vector3(1.2f, 1.2f, 1.2f), .25f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                LeanTween.scale(GameScene.instance.PlayerLevelPlaceImage, Vector3.one, 1f).setEase(LeanTweenType.easeOutBounce);
            });

            LeanTween.moveLocalY(GameScene.instance.PlayerLevelPlaceImage, GameScene.instance.PlayerLevelPlaceImage.transform.localPosition.y + 70, .25f).setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
                // The fall reads localPosition when the rise ends, 70 above the start, so it lands
                // back at the start.
                LeanTween.moveLocalY(GameScene.instance.PlayerLevelPlaceImage, GameScene.instance.PlayerLevelPlaceImage.transform.localPosition.y - 70, 1f).setEase(LeanTweenType.easeOutBounce);
            });

            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10], new Vector3(1.1f, 1.1f, 1.1f), .5f).setEase(LeanTweenType.easeOutSine);
            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponentInChildren<Text>().transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(.5f);

            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10], Vector3.one, .5f).setEase(LeanTweenType.easeInSine);
            LeanTween.scale(GameScene.instance.LevelButtonGroup[TechMgr.Datastore.GameDb.UnlockedLevel / 10].GetComponent<ButtonGroup>().Buttons[TechMgr.Datastore.GameDb.UnlockedLevel % 10].GetComponentInChildren<Text>().transform.gameObject, Vector3.one, .5f).setEase(LeanTweenType.easeInSine);

            // Four 0.5 s waits make each loop 2 s long.
            yield return new WaitForSeconds(.5f);
        }
    }
}
