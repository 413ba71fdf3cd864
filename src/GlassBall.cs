/*
 * Drives the player ball through a level, from spawn to a win at the top cup or a loss on the
 * floor. Start points the shoot button at ShootBallBasic, resets the shared combo and cup
 * counters, and runs BallBegin, which scales the ball in and turns on gravity. A press picks one
 * of three shoot coroutines from the current cup's flags; each one launches the ball out of TheCup
 * as a dynamic trigger. Collisions then route by tag: landing in a new cup scrolls World, builds
 * floors and locks the ball in via intoCup; the top cup ends the level as a win; the floor ends it
 * as a loss. The inCup and canPunch flags gate input between these steps, and other classes read
 * the static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GlassBall : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to whichever GlassBall started most recently.
    /// </summary>
    public static GlassBall instance;
    public GameObject[] EffectBar;
    public GameObject TheCup;
    public GameObject World;
    public GameObject Hand;
    public GameObject GJText;
    public GameObject AttemptText;
    public GameObject ComboText;
    public GameObject StarPartical;
    public GameObject LuckyText;
    public GameObject ComboTextOnBall;
    public GameObject GlassBallImage;
    public GameObject LightImage;
    /// <summary>
    /// Reset to 0 in Start, and also on a landing while fly is set; ComboAni uses it for both the
    /// label and the number of flashes.
    /// </summary>
    public static int comboCount;
    /// <summary>
    /// Copied from the current cup's PlayerCup at the start of every shot, so it reflects the cup
    /// the ball was launched from.
    /// </summary>
    public static bool keepCombo;
    /// <summary>
    /// Counts down from FloorList.Count - 1 by one for each new regular cup reached. For example,
    /// with 10 floors it starts at 9 and becomes 8 on the first new cup, which matches Count - 2
    /// and fades the special text.
    /// </summary>
    public static int nowCupNumber;
    public static float startTime;
    public static int nowCupType; //记录量杯底的种类
    /// <summary>
    /// Read from the FloorData above TheCup.nextCup, and refreshed together with nowCupType
    /// whenever TheCup changes.
    /// </summary>
    public static int nextCupType;
    /// <summary>
    /// True while the ball sits in a cup. Each collision branch requires it to be false, so a cup
    /// captures the ball only once per flight, and ShootBallBasic requires it to be true.
    /// </summary>
    public bool inCup;
    /// <summary>
    /// Raised only while the basic and narrow shots wait Tuner.delayTime; while it is raised,
    /// ShootBallBasic ignores presses.
    /// </summary>
    bool inDelay;

    /// <summary>
    /// When set, the next landing scrolls World by the single 5.4 step even from a high cup, and
    /// then clears both this flag and comboCount.
    /// </summary>
    bool fly;

    /// <summary>
    /// Latches to 1 on the first floor hit, so the red bar and GameOverAni2 run at most once for
    /// this ball.
    /// </summary>
    int once;

    /// <summary>
    /// Cleared as a shot begins and set again on every landing in a first or regular cup, so
    /// presses made in mid-flight do nothing.
    /// </summary>
    private bool canPunch = true;

    /// <summary>
    /// Runs once when the ball enters the scene. The ball stays hidden in the hand and
    /// collider-enabled physics is deferred to BallBegin.
    /// </summary>
    private void Start()
    {
        GameScene.isInLevelMode = true;
        //把ShootButton 的方法更改
        EventTrigger trigger = GameScene.instance.ShootButton.GetComponent<EventTrigger>();
        // Clearing existing triggers before adding the new entry ensures a pointer down on the
        // button calls only ShootBallBasic.
        trigger.triggers.Clear();
        EventTrigger.Entry entry=new EventTrigger.Entry();
        entry.eventID=EventTriggerType.PointerDown;
        entry.callback.AddListener((eventData) => { ShootBallBasic(); });
        trigger.triggers.Add(entry);
        
        
        startTime = Time.time;
        // The app-time stamp is written only while retryFirstPass is 0, so later retries keep the
        // first entry time.
        if (TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retryFirstPass == 0)
        {
            TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].enterLevelAppTime =
                (int) TechMgr.Stats.db.appTimeInSeconds;
        }

        instance = this;
        keepCombo = false;
        comboCount = 0;
        Hand.SetActive(false);
        inCup = false;
        // Starts the counter at the last floor index. Each CupButtom landing moves it toward the
        // top.
        nowCupNumber = Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count - 1;
        GameScene.instance.NewHighText.SetActive(false);
        GameScene.instance.HeartGroup.SetActive(false);
        GameScene.instance.TopTryText.SetActive(true);
        // Physics and input are enabled inside this coroutine, not here.
        StartCoroutine(BallBegin());
    }

    /// <summary>
    /// The shot is allowed only when the ball rests in a cup, the game is running, no delay is
    /// pending and the previous shot has landed. ifHigh is checked before ifNarrow, so a cup with
    /// both flags fires the high shot.
    /// </summary>
    public void ShootBallBasic()
    {
        if (inCup && !GameScene.GameOver && !inDelay && canPunch)
        {
            canPunch = false;

            // The coroutines are started by string name, so renaming the three Shoot*Ani methods
            // breaks this dispatch without a compile error.
            if (TheCup.transform.GetComponent<PlayerCup>().ifHigh)
            {
                StartCoroutine("ShootHighAni");
            }
            else if (TheCup.transform.GetComponent<PlayerCup>().ifNarrow)
            {
                StartCoroutine("ShootNarrowAni");
            }
            else
            {
                StartCoroutine("ShootBasicAni");
            }
        }
    }

    

    /// <summary>
    /// Dispatches on the tag of the hit collider. Cup bottom colliders sit two levels below their
    /// cup object, so target.transform.parent.parent is the cup itself.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D target)
    {
        // Handles landing in the starting cup. No floor counting or world scroll happens here.
        if (target.transform.tag == "FirstCupButtom" && !inCup)
        {
            canPunch = true;
            // A different cup becomes TheCup. Landing back in the cup the ball was shot from
            // instead shows the lucky text.
            if (TheCup != target.transform.parent.transform.parent.gameObject)
            {
                TheCup = target.transform.parent.transform.parent.gameObject;
                // The next cup's MovingCup is enabled only once the ball arrives here, so that cup
                // starts moving only when it becomes the target.
                if ((TheCup.transform.GetComponentInParent<FloorData>().nextCup.GetComponent<MovingCup>() != null))
                {
                    TheCup.transform.GetComponentInParent<FloorData>().nextCup.GetComponent<MovingCup>().enabled = true;
                }

                nowCupType = TheCup.GetComponentInParent<FloorData>().cupType;
                nextCupType = TheCup.GetComponentInParent<FloorData>().nextCup.GetComponentInParent<FloorData>().cupType;

                TheCup.transform.GetComponent<PlayerCup>().enabled = true;
                // toRight is set true when the next cup is to the right or at the same x. This
                // code never sets it false.
                if (TheCup.transform.position.x <=
                    TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
                {
                    TheCup.transform.GetComponent<PlayerCup>().toRight = true;
                }
            }
            else if (!GameScene.GameOver)
            {
                // The text is spawned under the cup and scaled in with an elastic ease; when that
                // finishes it fades in 0.2 s and is deactivated.
                var newLuckyText = Instantiate(LuckyText, TheCup.transform);
                LeanTween.scale(newLuckyText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(
                    () =>
                    {
                        LeanTween
                            .textAlpha(newLuckyText.transform.GetComponent<RectTransform>(), 0.0f, 0.2f)
                            .setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
                            {
                                newLuckyText.SetActive(false);
                            });
                    });
            }

            // Resets a high cup's spring to its rest state. ShootHighAni swaps these two objects
            // the other way.
            if (TheCup.transform.GetComponent<PlayerCup>().ifHigh)
            {
                TheCup.transform.GetComponent<PlayerCup>().Spring[1].SetActive(false);
                TheCup.transform.GetComponent<PlayerCup>().Spring[0].SetActive(true);
            }

            // The integer Random.Range excludes its upper bound, so this picks index 0 to 6, and
            // Ice must hold at least 7 clips.
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
            // Gravity is zeroed before intoCup makes the body static, so no fall occurs in
            // between.
            gameObject.transform.GetComponent<Rigidbody2D>().gravityScale = 0;
            inCup = true;
            intoCup();
        }
        else if (target.transform.tag == "CupButtom" && !inCup)
        {
            canPunch = true;
            if (TheCup != target.transform.parent.transform.parent.gameObject)
            {
                nowCupNumber--;

                // The special text fades only on the first climb, when the counter first leaves
                // its start value.
                if (nowCupNumber == Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count - 2)
                {
                    LeanTween.textAlpha(BuildFloors.instance.SpecialText.transform.GetComponent<RectTransform>(), 0.0f,
                        0.5f).setEase(LeanTweenType.easeInOutSine);
                }

                if (TheCup.transform.GetComponent<PlayerCup>().ifBlock)
                {
                    LeanTween.alpha(TheCup.transform.GetComponent<PlayerCup>().BlockItem.transform.GetComponent<RectTransform>(),0.2f,0.5f).setEase(LeanTweenType.easeInOutSine);
                }

                // The old cup's tweens are cancelled before it is stopped, so its bounce or tilt
                // cannot keep moving it after the ball leaves.
                LeanTween.cancel(TheCup);
                // Coming from a high cup without fly, the world scrolls two steps (10.8);
                // otherwise it scrolls one step (5.4).
                if (TheCup.transform.GetComponent<PlayerCup>().ifHigh && !fly)
                {
                    LeanTween.moveY(World, World.transform.position.y - 10.8f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    LeanTween.moveY(World, World.transform.position.y - 5.4f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                    if (fly)
                    {
                        comboCount = 0;
                        fly = false;
                    }
                }

                TheCup.transform.GetComponent<PlayerCup>().Stop = true;
                // From here on TheCup is the new cup, and all the styling below applies to it.
                TheCup = target.transform.parent.transform.parent.gameObject;
                if ((TheCup.transform.GetComponentInParent<FloorData>().nextCup.GetComponent<MovingCup>() != null))
                {
                    TheCup.transform.GetComponentInParent<FloorData>().nextCup.GetComponent<MovingCup>().enabled = true;
                }

                DarkAreaBar.instance.darkDetect();
                // Every wind zone below one unit above the new cup is disabled, because the ball
                // has passed it.
                foreach (var item in BuildFloors.instance.windZoneList)
                {
                    if (item.transform.position.y < TheCup.transform.position.y + 1)
                    {
                        item.SetActive(false);
                    }
                }

                // One more floor is built per landing until BuildFloors has created as many floors
                // as the level defines.
                if (BuildFloors.nowFloorCount <
                    Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count)
                {
                    StartCoroutine(BuildFloors.instance.BuildFloor(1));
                }

                if (TheCup.GetComponent<PlayerCup>().ifHigh)
                {
                    LeanTween.scale(LightImage, new Vector3(2, 2, 2), 0.5f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    LeanTween.scale(LightImage, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
                }

                // A moving cup is frozen where it was caught: its parent's rotation is reset and
                // the tweens on both the parent and the cup are cancelled.
                if (TheCup.transform.GetComponent<MovingCup>() != null)
                {
                    TheCup.transform.parent.transform.gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
                    LeanTween.cancel(TheCup.transform.parent.gameObject);
                    LeanTween.cancel(TheCup);
                    TheCup.transform.GetComponent<MovingCup>().Stop = true;
                }

                TheCup.transform.GetComponent<PlayerCup>().enabled = true;
                if (TheCup.transform.position.x <=
                    TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
                {
                    TheCup.transform.GetComponent<PlayerCup>().toRight = true;
                }

                nowCupType = TheCup.GetComponentInParent<FloorData>().cupType;
                nextCupType = TheCup.GetComponentInParent<FloorData>().nextCup.GetComponentInParent<FloorData>()
                    .cupType;

                // Hides the new cup's enable bar and restores the floor, fall floors and level
                // label to their settled colours.
                TheCup.transform.GetComponent<PlayerCup>().EnableBar.SetActive(false);
                TheCup.transform.GetComponent<PlayerCup>().Floor.transform.GetComponent<Image>().color = Color.white;

                if (TheCup.transform.GetComponent<PlayerCup>().fallable)
                {
                    foreach (var item in TheCup.transform.GetComponent<PlayerCup>().Floor.transform.GetComponent<Floor>()
                        .LeftFallFloor)
                    {
                        item.transform.GetComponent<Image>().color = Color.white;
                    }

                    foreach (var item in TheCup.transform.GetComponent<PlayerCup>().Floor.transform.GetComponent<Floor>()
                        .RightFallFloor)
                    {
                        item.transform.GetComponent<Image>().color = Color.white;
                    }
                }

                TheCup.transform.GetComponent<PlayerCup>().LevelText.transform.GetComponent<Text>().color =
                    GameScene.halfWhite;

                // Moves the fade image once, when a level with more than 3 floors reaches cup
                // number 4. Clearing ifFade keeps it from repeating.
                if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count > 3 &&
                    nowCupNumber == 4 && GameScene.ifFade == true)
                {
                    GameScene.ifFade = false;
                    LeanTween.moveY(GameScene.instance.FadeImage, 17.36f, 0.5f).setEase(LeanTweenType.easeInOutSine);
                }
            }
            else if (!GameScene.GameOver)
            {
                var newLuckyText = Instantiate(LuckyText, TheCup.transform);
                LeanTween.scale(newLuckyText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(
                    () =>
                    {
                        LeanTween
                            .textAlpha(newLuckyText.transform.GetComponent<RectTransform>(), 0.0f, 0.2f)
                            .setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
                            {
                                newLuckyText.SetActive(false);
                            });
                    });
            }

            if (TheCup.transform.GetComponent<PlayerCup>().ifHigh)
            {
                TheCup.transform.GetComponent<PlayerCup>().Spring[1].SetActive(false);
                TheCup.transform.GetComponent<PlayerCup>().Spring[0].SetActive(true);
            }

            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
            gameObject.transform.GetComponent<Rigidbody2D>().gravityScale = 0;
            inCup = true;
            intoCup();

            // Every effect bar plays its animation on a regular landing.
            foreach (var item in EffectBar)
            {
                StartCoroutine(item.transform.GetComponent<EffectBar>().EffectAni());
            }
        }
        else if (target.transform.tag == "TopCupButtom" && !GameScene.GameOver && !inCup)
        {
            LeanTween.alpha(LightImage, 0.0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
            transform.eulerAngles = Vector3.zero;

            if (TheCup.transform.GetComponent<PlayerCup>().ifBlock)
            {
                LeanTween.alpha(TheCup.transform.GetComponent<PlayerCup>().BlockItem.transform.GetComponent<RectTransform>(),0.2f,0.5f);
            }

            // GameOver is set first, so any later floor contact skips the loss handling and shots
            // stay blocked.
            GameScene.GameOver = true;
            if (TheCup != target.transform.parent.transform.parent.gameObject)
            {
                LeanTween.cancel(TheCup);
                TheCup.transform.GetComponent<PlayerCup>().Stop = true;

                if (TheCup.transform.GetComponent<PlayerCup>().ifHigh && !fly)
                {
                    LeanTween.moveY(World, World.transform.position.y - 10.8f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    LeanTween.moveY(World, World.transform.position.y - 5.4f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                    if (fly)
                    {
                        comboCount = 0;
                        fly = false;
                    }
                }

                TheCup = target.transform.parent.transform.parent.gameObject;

                if (TheCup.transform.GetComponent<MovingCup>() != null)
                {
                    LeanTween.cancel(TheCup);
                    TheCup.transform.GetComponent<MovingCup>().Stop = true;
                }

                // Making the top floor's collider solid stops anything from passing through it
                // after the win.
                TheCup.transform.GetComponent<PlayerCup>().Floor.transform.GetComponent<BoxCollider2D>().isTrigger =
                    false;
                TheCup.transform.GetComponent<PlayerCup>().Floor.transform.GetComponent<Image>().color = Color.white;
                TheCup.transform.GetComponent<PlayerCup>().LevelText.transform.GetComponent<Text>().color =
                    GameScene.halfWhite;
            }

            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
            // simulated = false removes the ball from physics entirely, so no further collisions
            // reach this handler.
            gameObject.transform.GetComponent<Rigidbody2D>().simulated = false;
            inCup = true;
            intoTopCup();


            foreach (var item in EffectBar)
            {
                StartCoroutine(item.transform.GetComponent<EffectBar>().EffectAni());
            }

            Hand.SetActive(false);
            TheCup.transform.GetComponent<TopAni>().StartAni();
            // The win data and a successful retry record are both saved immediately on contact.
            GameScene.instance.saveWinData();
            GameScene.instance.saveRetryData(true);
        }
        else if (target.transform.tag == "Floor")
        {
            // Every floor contact cuts the ball's speed by 20%, even after the game is over.
            transform.GetComponent<Rigidbody2D>().velocity = transform.GetComponent<Rigidbody2D>().velocity * 0.8f;
            if (!GameScene.GameOver)
            {
                // The fail sound plays only past level index 4 when fewer than half the cups
                // remain. For example, with 10 floors it plays when nowCupNumber is 4 or lower.
                if (nowCupNumber < Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].FloorList.Count / 2f &&
                    TechMgr.Datastore.GameDb.GameLevel > 4)
                {
                    Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Fail);
                }

                Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                GameScene.GameOver = true;
                GameScene.instance.RetryButton.SetActive(true);
            }

            if (once == 0)
            {
                // The red bar marks where the ball struck, using the ball's x position at the
                // moment of contact.
                target.transform.GetComponent<Floor>().CreateRedBar(transform.position.x);
                once = 1;
                StartCoroutine(GameOverAni2());
            }
        }
        else if (target.transform.tag == "CupEdge")
        {
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
        }
        else if (target.transform.tag == "Wall")
        {
            // A star effect is spawned at the ball and destroyed after 0.5 s by selfDistruct.
            var star = Instantiate(StarPartical, transform);
            star.transform.SetParent(star.transform.parent);
            StartCoroutine(selfDistruct(star));
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
        }
    }

    /// <summary>
    /// The ball's collider is a trigger while it rises, so these contacts arrive here instead of in
    /// OnCollisionEnter2D.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "EnableBar")
        {
            // Passing the enable bar makes the ball solid again, so it can land in the next cup on
            // its way down.
            transform.gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
        }

        if (target.tag == "Wall")
        {
            // Trigger contacts give no physical response, so the bounce is done by negating the
            // horizontal velocity by hand.
            transform.GetComponent<Rigidbody2D>().velocity =
                new Vector2(-transform.GetComponent<Rigidbody2D>().velocity.x,
                    transform.GetComponent<Rigidbody2D>().velocity.y);
            var star = Instantiate(StarPartical, transform);
            star.transform.SetParent(star.transform.parent);
            StartCoroutine(selfDistruct(star));
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
        }
    }

    /// <summary>
    /// Shows a combo label 2 units above the ball and flashes the cup white comboCount times. Each
    /// half-flash lasts 0.7 / (2 * comboCount) s. For example, comboCount 2 gives 0.175 s per half
    /// and 0.7 s in total. When comboCount is 0 the loop body never runs.
    /// </summary>
    IEnumerator ComboAni()
    {
        // The cup is captured locally so the flashing stays on this cup even if TheCup changes
        // during the waits.
        var animationCup = TheCup;
        // The original colour is saved so each flash can tween back to it.
        var thisColor = TheCup.transform.GetComponentInParent<FloorData>().CupImage.transform.GetComponent<Image>().color;

        ComboTextOnBall.transform.position =
            new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);

ComboTextOnBall.transform.eulerAngles = Vector2.zero;

        // Counts below 5 show the numeric label; 5 and above show the fixed alternate text.
        if (comboCount < 5)
        {
            ComboTextOnBall.transform.GetComponent<Text>().text = "COMBO X" + string.Format("{0}", comboCount);
        }
        else
        {
            ComboTextOnBall.transform.GetComponent<Text>().text = "喂~~！";
        }

        LeanTween.scale(ComboTextOnBall, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() =>
        {
            LeanTween.scale(ComboTextOnBall, Vector3.zero, 0.1f).setEase(LeanTweenType.easeInOutSine);
        });

        float animationTime = 0.7f;
        for (int i = 0; i < comboCount; i++)
        {
            LeanTween.color(animationCup.transform.GetComponentInParent<FloorData>().CupImage.transform.GetComponent<RectTransform>(), Color.white, animationTime / (2 * comboCount));
            yield return new WaitForSeconds(animationTime / (2 * comboCount));
            LeanTween.color(animationCup.transform.GetComponentInParent<FloorData>().CupImage.transform.GetComponent<RectTransform>(), thisColor, animationTime / (2 * comboCount));

            yield return new WaitForSeconds(animationTime / (2 * comboCount));
        }
    }

    /// <summary>
    /// Waits a frame, then scales the ball to Tuner.PlayerCupSize, capped at 1. After a level-up
    /// stall the scale animates after a 0.8 s pause; otherwise the duration is 0. Only after this
    /// does it enable the collider, clear GameOver and show the hand.
    /// </summary>
    IEnumerator BallBegin()
    {
        yield return new WaitForEndOfFrame();
        if (CreateLevel.ifLevelUpStall)
        {
            yield return new WaitForSeconds(0.8f);

            if (Tuner.PlayerCupSize < 1)
            {
                LeanTween.scale(transform.gameObject, new Vector3(Tuner.PlayerCupSize, Tuner.PlayerCupSize, Tuner.PlayerCupSize), 0.5f).setEase(LeanTweenType.easeOutBack);
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                LeanTween.scale(transform.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
                yield return new WaitForSeconds(0.5f);
            }
        }
        else
        {
            if (Tuner.PlayerCupSize < 1)
            {
                LeanTween.scale(transform.gameObject, new Vector3(Tuner.PlayerCupSize, Tuner.PlayerCupSize, Tuner.PlayerCupSize), 0.0f).setEase(LeanTweenType.easeOutBack);
            }
            else
            {
                LeanTween.scale(transform.gameObject, Vector3.one, 0.0f).setEase(LeanTweenType.easeOutBack);
            }
        }

        // The frame wait lets the scale settle before the collider turns on.
        yield return new WaitForEndOfFrame();

        transform.transform.GetComponent<CircleCollider2D>().enabled = true;
        GameScene.GameOver = false;
        Hand.SetActive(true);
        
        // After a level-up stall the flag is consumed and the ball is tossed upward at 10 before
        // falling. Both paths end with a gravity scale of 6.
        if (CreateLevel.ifLevelUpStall)
        {
            CreateLevel.ifLevelUpStall = false;
            transform.transform.gameObject.GetComponent<Rigidbody2D>().velocity = (Vector3.up * 10);
            transform.transform.gameObject.GetComponent<Rigidbody2D>().gravityScale = 6f;
        }
        
        else
        {
            transform.transform.gameObject.GetComponent<Rigidbody2D>().gravityScale = 6f;
        }
    }

    /// <summary>
    /// The standard launch. The hand swings in over PunchTime, an optional delay follows, then the
    /// cup pops up 150 local units and tilts randomly between -20 and 20 degrees. The ball is
    /// released, given velocity, and the cup drops back and realigns while the hand swings away.
    /// </summary>
    IEnumerator ShootBasicAni()
    {
        // Copies keepCombo from the cup being left, before any yield lets TheCup change.
        keepCombo = TheCup.transform.GetComponent<PlayerCup>().keepCombo;

        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.transform.GetComponent<HandSmoke>().CreateSmoke();
        // inDelay covers only this wait, so a press during it is ignored.
        if (TheCup.transform.GetComponent<PlayerCup>().ifDelay)
        {
            inDelay = true;
            yield return new WaitForSeconds(Tuner.delayTime);
            inDelay = false;
        }

        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        // Clearing inCup re-arms the cup collision branches for the next landing.
        inCup = false;
        transform.gameObject.GetComponent<CircleCollider2D>().enabled = true;
        // The ball is re-parented to the cup's grandparent and placed right after the cup's parent
        // in sibling order, which keeps its draw order just above that floor.
        transform.SetParent(TheCup.transform.parent.transform.parent);
        transform.SetSiblingIndex(TheCup.transform.parent.GetSiblingIndex() + 1);
        transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // The ball stays a trigger, passing through obstacles until an EnableBar makes it solid.
        transform.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;

        yield return new WaitForEndOfFrame();

        // For a tilted cup, the horizontal speed scales with the tilt angle. For example, a force
        // of 20 and an angle of 30 give x = ±6.67 and y = 20. A left tilt sends the ball to
        // negative x.
        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(-Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.basicBallForce, 0);
            }
            else
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.basicBallForce, 0);
            }
        }
        else
        {
            transform.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, Tuner.basicBallForce, 0);
        }

        // Gravity 12 during flight, twice the scale set in BallBegin.
        transform.gameObject.GetComponent<Rigidbody2D>().gravityScale = 12;

        yield return new WaitForSeconds(0.1f);

        // The cup returns the 150 units it rose, with a bounce.
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);

        // Restores the cup's resting tilt: positive tileAngle for a left tilt, negative for a
        // right tilt, zero for an upright cup.
        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                LeanTween.rotateZ(TheCup, Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
            else
            {
                LeanTween.rotateZ(TheCup, -Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
        }
        else
        {
            LeanTween.rotateZ(TheCup, 0, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }

        

        // The hand exits to x = 20, snaps its rotation back to -90 and shifts 10 units left, ready
        // for the next punch.
        LeanTween.moveX(Hand, 20, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(Hand, -90, 0);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10, 0, 0);
        
    }

    /// <summary>
    /// Same sequence as ShootBasicAni, but the vertical speed is narrowBallForce while the tilt's
    /// horizontal part still uses basicBallForce. Time.timeScale is reset to 1 first.
    /// </summary>
    IEnumerator ShootNarrowAni()
    {
        Time.timeScale = 1;
        keepCombo = TheCup.transform.GetComponent<PlayerCup>().keepCombo;
        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.transform.GetComponent<HandSmoke>().CreateSmoke();
        if (TheCup.transform.GetComponent<PlayerCup>().ifDelay)
        {
            inDelay = true;
            yield return new WaitForSeconds(Tuner.delayTime);
            inDelay = false;
        }

        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        inCup = false;
        transform.gameObject.GetComponent<CircleCollider2D>().enabled = true;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        transform.SetSiblingIndex(TheCup.transform.parent.GetSiblingIndex() + 1);
        transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        transform.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;

        yield return new WaitForEndOfFrame();

        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(-Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.narrowBallForce, 0);
            }
            else
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.narrowBallForce, 0);
            }
        }
        else
        {
            transform.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, Tuner.narrowBallForce, 0);
        }

        transform.gameObject.GetComponent<Rigidbody2D>().gravityScale = 12;

        yield return new WaitForSeconds(0.1f);

        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);

        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                LeanTween.rotateZ(TheCup, Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
            else
            {
                LeanTween.rotateZ(TheCup, -Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
        }
        else
        {
            LeanTween.rotateZ(TheCup, 0, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }

        LeanTween.moveX(Hand, 20, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(Hand, -90, 0);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10, 0, 0);
    }

    /// <summary>
    /// The high-cup launch. It swaps the spring objects to their extended state and uses
    /// highBallForce for both the vertical speed and the tilt's horizontal part. Its delay wait
    /// does not raise inDelay.
    /// </summary>
    IEnumerator ShootHighAni()
    {
        Time.timeScale = 1;
        keepCombo = TheCup.transform.GetComponent<PlayerCup>().keepCombo;
        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        
        
        // Shows the extended spring. Landing in a high cup restores Spring[0].
        TheCup.transform.GetComponent<PlayerCup>().Spring[0].SetActive(false);
                TheCup.transform.GetComponent<PlayerCup>().Spring[1].SetActive(true);

        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.transform.GetComponent<HandSmoke>().CreateSmoke();
        if (TheCup.transform.GetComponent<PlayerCup>().ifDelay)
        {
            yield return new WaitForSeconds(Tuner.delayTime);
        }

        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        inCup = false;
        transform.gameObject.GetComponent<CircleCollider2D>().enabled = true;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        transform.SetSiblingIndex(TheCup.transform.parent.GetSiblingIndex() + 1);
        transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        transform.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;

        yield return new WaitForEndOfFrame();

        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(-Tuner.highBallForce * Tuner.tileAngle / 90, Tuner.highBallForce, 0);
            }
            else
            {
                transform.gameObject.GetComponent<Rigidbody2D>().velocity =
                    new Vector3(Tuner.highBallForce * Tuner.tileAngle / 90, Tuner.highBallForce, 0);
            }
        }
        else
        {
            transform.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, Tuner.highBallForce, 0);
        }

        transform.gameObject.GetComponent<Rigidbody2D>().gravityScale = 12;

        yield return new WaitForSeconds(0.1f);

        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);

        if (TheCup.transform.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.transform.GetComponent<PlayerCup>().ifTiltLeft)
            {
                LeanTween.rotateZ(TheCup, Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
            else
            {
                LeanTween.rotateZ(TheCup, -Tuner.tileAngle, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
        }
        else
        {
            LeanTween.rotateZ(TheCup, 0, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }

        LeanTween.moveX(Hand, 20, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(Hand, -90, 0);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10, 0, 0);
    }

    /// <summary>
    /// Handles a loss after a floor hit. It saves the loss and a failed retry, increments the
    /// attempt counter shown in TopTryText, and restarts the level.
    /// </summary>
    IEnumerator GameOverAni2()
    {
        yield return new WaitForEndOfFrame();
        //GameOver
        GameScene.instance.saveLoseData();
        GameScene.instance.saveRetryData(false);
        yield return new WaitForEndOfFrame();
        GameScene.attempNumber += 1;
        GameScene.instance.TopTryText.transform.GetComponent<Text>().text =
            string.Format("尝试 : {0}", GameScene.attempNumber);
        // Restarting happens after the saves and the text update, one frame later, so these run
        // before the level reloads.
        CreateLevel.instance.RestartLevel();
    }

    /// <summary>
    /// Snaps the ball into TheCup at an offset chosen by cup kind, then parents it to the cup and
    /// makes it static, so it rides the cup's movement. ifDelay is checked first and offsets the
    /// ball 0.35 to the right; narrow sits at 1.7 up, high at 1.3 up, and the rest at 0.7 up.
    /// Angular velocity is zeroed so no spin remains.
    /// </summary>
    void intoCup()
    {
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        if (TheCup.transform.GetComponent<PlayerCup>().ifDelay)
        {
            transform.position =
                new Vector3(TheCup.transform.position.x + 0.35f, TheCup.transform.position.y + 0.7f, -1);
        }
        else if (TheCup.transform.GetComponent<PlayerCup>().ifNarrow)
        {
            transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 1.7f, -1);
        }
        else if (TheCup.transform.GetComponent<PlayerCup>().ifHigh)
        {
            transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 1.3f, -1);
        }
        else
        {
            transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 0.7f, -1);
        }

        transform.SetParent(TheCup.transform);
        transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
    }

    /// <summary>
    /// Places the ball by the top cup's CocktailType, values 0 to 8. Any other value leaves the
    /// ball where it collided but still parents it and makes it static.
    /// </summary>
    void intoTopCup()
    {
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        switch (TheCup.transform.GetComponent<TopAni>().CocktailType)
        {
            case 0:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 0.7f, -1);
                break;
            case 1:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 2.0f, -1);
                break;
            case 2:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 1.7f, -1);
                break;
            case 3:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 1.9f, -1);
                break;
            case 4:
                transform.position = new Vector3(TheCup.transform.position.x + 0.35f, TheCup.transform.position.y + 0.7f,
                    -1);
                break;
            case 5:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 0.7f, -1);
                break;
            case 6:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 0.7f, -1);
                break;
            case 7:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 2.0f, -1);
                break;
            case 8:
                transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 0.7f, -1);
                break;
        }

        transform.SetParent(TheCup.transform);
        transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
    }

    /// <summary>
    /// Destroys the given effect object after 0.5 s.
    /// </summary>
    IEnumerator selfDistruct(GameObject star)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(star);
    }
}
