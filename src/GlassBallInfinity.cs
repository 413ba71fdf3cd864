/*
 * Controls the endless-mode ball: Start binds the shoot button to ShootBallBasic, resets the
 * static score, life and combo state, and BallBegin releases the ball. A shot runs one of three
 * launch coroutines, chosen by the kind of cup holding the ball. The physics callbacks then decide
 * what the ball met. A new cup scrolls World, takes that cup's FloorPoint as the score, builds
 * floors and advances or clears the combo. A Spring or Rocket trigger plays a scripted climb of
 * several floors. A Floor hit either ends the run, through GameOverAni2, or spends an extra life
 * in revive. The flags inCup, canPunch, inDelay and fly decide which input and collisions take
 * effect. The statics let other classes read the score, lives and cup types.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Facebook.Unity;

/// <summary>
/// Sits on the ball object and drives its Rigidbody2D and CircleCollider2D directly. It switches
/// between physics flight (Dynamic, simulated) and tweened or parked states (Static, or simulated
/// off).
/// </summary>
public class GlassBallInfinity : MonoBehaviour {

    /// <summary>
    /// Assigned in Start. Other scripts reading it before this object's Start runs get whatever
    /// value was left from before.
    /// </summary>
    public static GlassBallInfinity instance;

    /// <summary>
    /// Each entry's EffectAni coroutine runs when the ball lands on a regular cup bottom and again
    /// near the end of revive.
    /// </summary>
    public GameObject[] EffectBar;

    public GameObject[] ComboObj;

    /// <summary>
    /// The cup that holds the ball or last held it. Its parent is the floor object carrying
    /// FloorData, and that floor's parent is the layer the ball is moved into when it leaves the
    /// cup.
    /// </summary>
    public GameObject TheCup;

    /// <summary>
    /// Root that is scrolled down to follow the ball. Each ordinary landing moves it by 5.4 units
    /// per floor climbed.
    /// </summary>
    public GameObject World;

    /// <summary>
    /// Punch visual. It is hidden in Start and shown by BallBegin. Each shot rotates it to 0 to
    /// hit, sends it off to x = 20, then snaps it back to -90 degrees.
    /// </summary>
    public GameObject Hand;

    public GameObject AttemptText;

    public GameObject ComboText;
    /// <summary>
    /// Instantiated at the ball on wall and combo-star hits; selfDistruct removes each copy after
    /// 0.5 seconds.
    /// </summary>
    public GameObject StarPartical;

    /// <summary>
    /// Prefab spawned on the cup when the ball falls back into the same cup it was shot from.
    /// </summary>
    public GameObject LuckyText;

    /// <summary>
    /// Popup that ComboAni places 2 units above the ball.
    /// </summary>
    public GameObject ComboTextOnBall;

    public GameObject TheComboStar;

    public GameObject TheComboStarImage;

    public GameObject ComboStarGroup;

    /// <summary>
    /// Scaled to 2 for high cups and 1 otherwise. It fades out and is deactivated when a reached
    /// cup's environmentType is not 1.
    /// </summary>
    public GameObject LightImage;
    /// <summary>
    /// The ball's visible sprite. Revive shrinks it to zero and grows it back without touching the
    /// physics body's scale.
    /// </summary>
    public GameObject GlassBallImage;

    /// <summary>
    /// Used in the spring and rocket climbs: World is sent to its current y minus BuildPointY minus
    /// 2.88.
    /// </summary>
    public float BuildPointY;
    /// <summary>
    /// True from the moment the ball is parked in a cup until a shot releases it. Shots need it
    /// true, and cup-bottom collisions are ignored while it is true.
    /// </summary>
    public bool inCup;

    /// <summary>
    /// Set when a spring or rocket climb starts. On the next cup-bottom landing it turns the
    /// two-floor scroll for a high cup into a one-floor scroll, and is then cleared.
    /// </summary>
    public bool fly;

    /// <summary>
    /// Set true for a rocket climb and cleared by the next cup-bottom landing or by a spring climb.
    /// </summary>
    public bool rocket;

    /// <summary>
    /// Set true when a spring climb releases the ball; cleared by the next cup-bottom landing or a
    /// rocket climb.
    /// </summary>
    public bool spring;

    /// <summary>
    /// Run counters for rockets and springs taken; both are passed to saveEndlessData at game over.
    /// </summary>
    public int rocketCount;

    public int balloonCount;
    /// <summary>
    /// Number of extra lives earned this run, also reported at game over.
    /// </summary>
    public int howManyCombo;

    /// <summary>
    /// True only while a delay cup holds the ball after the punch; ShootBallBasic refuses new shots
    /// while it is set.
    /// </summary>
    private bool inDelay;

    /// <summary>
    /// Latches after the first new-record display, so ShowNewHigh starts at most once per run.
    /// </summary>
    private bool overHigh;
    /// <summary>
    /// 0 until the first fatal floor touch, then 1, so the game-over branch runs only once even if
    /// the ball keeps bouncing on the floor.
    /// </summary>
    private int once;

    /// <summary>
    /// Cleared as soon as a shot starts and set again only on landing or after a revive. Repeated
    /// pointer-downs during a shot therefore start no second launch coroutine.
    /// </summary>
    private bool canPunch = true;

    /// <summary>
    /// Landings counted toward Tuner.comboNumber. It returns to 0 when it reaches that number, when
    /// a non-keepCombo landing breaks it, and after any revive.
    /// </summary>
    public static int comboCount;

    /// <summary>
    /// Copied from the launching cup at the start of each shot and read at the next landing or
    /// spring/rocket trigger to decide whether the combo survives.
    /// </summary>
    public static bool keepCombo;
    /// <summary>
    /// Time.time when this run's ball started.
    /// </summary>
    public static float startTime;

    /// <summary>
    /// cupType of the current cup's FloorData, refreshed on each landing.
    /// </summary>
    public static int nowCupType;

    /// <summary>
    /// cupType of the FloorData of the current cup's nextCup.
    /// </summary>
    public static int nextCupType;

    /// <summary>
    /// Spare lives, from 0 to 3. GetLife never raises it past 3, and at 0 the next floor touch ends
    /// the run.
    /// </summary>
    public static int extraLife;

    /// <summary>
    /// Score of the run. Landings and trigger hits set it to that cup's FloorPoint rather than
    /// adding to it.
    /// </summary>
    public static int gamePoint;

    /// <summary>
    /// Prepares a fresh endless run and hands off to the BallBegin coroutine. Most of the state
    /// reset here is static, so it carries over between runs unless cleared here.
    /// </summary>
    void Start()
    {
        GameScene.isInLevelMode = false;
        gamePoint = 0;
        extraLife = 0;
        // The button's trigger list is emptied before the single PointerDown entry is added. Any
        // listener left from another mode or an earlier run is dropped, so one press means one
        // ShootBallBasic call.
        EventTrigger trigger_Punch = GameScene.instance.ShootButton.GetComponent<EventTrigger>();
        trigger_Punch.triggers.Clear();
        EventTrigger.Entry entry_Punch = new EventTrigger.Entry();
        entry_Punch.eventID = EventTriggerType.PointerDown;
        entry_Punch.callback.AddListener((eventData) => {
            ShootBallBasic();
        });
        trigger_Punch.triggers.Add(entry_Punch);
        startTime = Time.time;
        // The app time is stored for the current level only while retryFirstPass is 0; later runs
        // leave the first recorded value in place.
        if (TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].retryFirstPass == 0)
        {
            TechMgr.Datastore.GameDb.levelList[TechMgr.Datastore.GameDb.GameLevel].enterLevelAppTime = (int)TechMgr.Stats.db.appTimeInSeconds;
        }
        instance = this;
        keepCombo = false;
        comboCount = 0;
        // The combo ring starts empty; GetCombo fills it by comboCount / Tuner.comboNumber.
        GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = 0f;
        Hand.SetActive(false);
        inCup = false;
        // An x scale of 0 hides the new-record highlight until ShowNewHigh animates it.
        GameScene.instance.NewHighLight.transform.localScale = new Vector3(0f, 1f, 1f);
        GameScene.instance.NewHighText.transform.localScale = new Vector3(1f, 1f, 1f);
        // The label shows the stored best endless score at the start of the run. It is not updated
        // until GameOverAni2 saves a new record.
        GameScene.instance.NewHighText.GetComponent<Text>().text = "最佳：" + TechMgr.Datastore.GameDb.endlessHighestScore;
        GameScene.instance.NewHighText.SetActive(true);
        GameScene.instance.HeartGroup.SetActive(true);
        GameScene.instance.TopTryText.SetActive(false);
        StartCoroutine(BallBegin());
    }

    /// <summary>
    /// Entry point for the shoot button. All four conditions must hold: the ball is parked, the run
    /// is live, no delay cup is waiting, and the previous shot has landed.
    /// </summary>
    public void ShootBallBasic()
    {
        if (inCup && !GameScene.GameOver && !inDelay && canPunch)
        {
            canPunch = false;
            // High is checked before narrow, so a cup flagged both ways uses the high launch. The
            // coroutines are started by name, with no arguments, and read TheCup themselves.
            if (TheCup.GetComponent<PlayerCup>().ifHigh)
            {
                StartCoroutine("ShootHighAni");
            }
            else if (TheCup.GetComponent<PlayerCup>().ifNarrow)
            {
                StartCoroutine("ShootNarrowAni");
            }
            else
            {
                StartCoroutine("ShootBasicAni");
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D target)//當球碰到物體時
    {
        // This branch parks the ball without scrolling World, scoring or touching the combo,
        // unlike the CupButtom branch below.
        if (target.transform.tag == "FirstCupButtom" && !inCup)//球沒有在杯子裡面且接觸到底板
        {
            canPunch = true;
            // A different cup becomes TheCup. Hitting the same cup again means the ball fell back
            // where it started, which only shows the lucky text.
            if (TheCup != target.transform.parent.transform.gameObject)
            {
                Tuner.instance.CupSpeedInfinity();
                TheCup = target.transform.parent.transform.gameObject;
                nowCupType = TheCup.GetComponentInParent<FloorData>().cupType;
                nextCupType = TheCup.GetComponentInParent<FloorData>().nextCup.GetComponentInParent<FloorData>().cupType;
                TheCup.GetComponent<PlayerCup>().enabled = true;
                // toRight is set when the next cup is to the right or at the same x. This branch
                // never sets it back to false.
                if (TheCup.transform.position.x <= TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
                {
                    TheCup.GetComponent<PlayerCup>().toRight = true;
                }
            }
            else if(!GameScene.GameOver)
            {
                // The copy scales to 1 with an elastic ease over 0.7 s, then its text fades to 0
                // in 0.2 s. It is then deactivated, not destroyed.
                GameObject newLuckyText = Instantiate(LuckyText, TheCup.transform);
                LeanTween.scale(newLuckyText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() => {
                    LeanTween.textAlpha(newLuckyText.GetComponent<RectTransform>(), 0f, 0.2f).setEase(LeanTweenType.easeInOutSine).setOnComplete(()=> {
                        newLuckyText.SetActive(false);
                    });
                });
            }
            // High cups carry two spring sprites. ShootHighAni shows index 1 while launching, and
            // landing restores index 0.
            if (TheCup.GetComponent<PlayerCup>().ifHigh)
            {
                TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(false);
                TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(true);
            }
            // Random.Range with int bounds excludes the upper bound, so Ice needs at least 7
            // clips, indices 0 to 6.
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
            // Zero gravity together with intoCup's switch to a Static body keeps the ball still in
            // the cup.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            inCup = true;
            intoCup();
        }
        else if (target.transform.tag == "CupButtom" && !inCup)//當球碰到杯子底部的時候
        {
            spring = false;
            rocket = false;//判斷是否有碰到火箭
            canPunch = true;
            if (TheCup != target.transform.parent.transform.gameObject)//當碰到的底板不是PlayerCup
            {
                Tuner.instance.CupSpeedInfinity();
                // TheCup is null only if no cup has held the ball yet. In that case the World is
                // simply scrolled one floor.
                if (TheCup != null)
                {
                    // A block cup's BlockItem is faded to 20% alpha over 0.5 s once the ball has
                    // left it.
                    if (TheCup.GetComponent<PlayerCup>().ifBlock)
                    {
                        LeanTween.alpha(TheCup.GetComponent<PlayerCup>().BlockItem.GetComponent<RectTransform>(), 0.2f, 0.5f).setEase(LeanTweenType.easeInOutSine);
                    }
                    // Tweens on the old cup are cancelled and it is stopped, so it no longer moves
                    // after the ball has left it.
                    LeanTween.cancel(TheCup);
                    // The scroll depends on the cup the ball left. A punch from a high cup without
                    // a climb climbs two floors, so World drops 10.8, for example from y = 0 to y
                    // = -10.8. Any other case drops one floor (5.4) and clears fly.
                    if (TheCup.GetComponent<PlayerCup>().ifHigh && !fly)
                    {
                        LeanTween.moveY(World, World.transform.position.y - 5.4f * 2f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                    }
                    else
                    {
                        fly = false;
                        LeanTween.moveY(World, World.transform.position.y - 5.4f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                    }
                    TheCup.GetComponent<PlayerCup>().Stop = true;
                }
                else
                {
                    fly = false;
                    LeanTween.moveY(World, World.transform.position.y - 5.4f, 0.3f).setEase(LeanTweenType.easeInOutSine);
                }
                
                if (TheCup != null)
                {
                    // The old floor object is moved under World so it scrolls with everything
                    // else.
                    TheCup.transform.parent.transform.SetParent(World.transform);
                }
                TheCup = target.transform.parent.transform.gameObject;
                DarkAreaBar.instance.darkDetect();
                // The score is the landed cup's FloorPoint, so landing on a lower-numbered cup
                // would lower it.
                gamePoint = TheCup.GetComponentInParent<FloorData>().FloorPoint;
                // Exactly one new floor is built per regular landing. Climbs build Tuner.flyFloor
                // or Tuner.rocketFloor floors instead.
                StartCoroutine(BuildInfinity.instance.BuildFloors(1));


                // A rocket or spring on the cup just reached is shrunk away, because the ball has
                // already arrived here.
                if (TheCup.GetComponent<PlayerCup>().CupRocket != null)
                {
                    TheCup.GetComponent<PlayerCup>().CupRocket.GetComponentInChildren<Rocket>().shrink();
                }

                if (TheCup.GetComponent<PlayerCup>().CupSpring != null)
                {
                    TheCup.GetComponent<PlayerCup>().CupSpring.GetComponentInChildren<Spring>().shrink();
                }

                // Wind zones lower than one unit above the new cup are deactivated; zones above it
                // stay active.
                foreach (GameObject item in BuildInfinity.instance.TheWindZone)
                {
                    if (item.transform.position.y < TheCup.transform.position.y+1)
                    {
                        item.SetActive(false);
                    }
                }

                if (TheCup.GetComponent<PlayerCup>().ifHigh)
                {
                    LeanTween.scale(LightImage, new Vector3(2f, 2f, 2f), 0.5f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    LeanTween.scale(LightImage, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
                }

                GameScene.instance.TopLevelText.GetComponent<Text>().text = "得分：" + gamePoint;

                // The comparison uses the stored record, which changes only at game over. The
                // overHigh latch keeps the popup to one per run.
                if (gamePoint > TechMgr.Datastore.GameDb.endlessHighestScore && !overHigh)
                {
                    overHigh = true;
                    StartCoroutine(GameScene.instance.ShowNewHigh());
                }
                nowCupType = TheCup.GetComponentInParent<FloorData>().cupType;
                // Combo rule, assuming Tuner.comboNumber = 5. Landing with keepCombo false and
                // comboCount 2 (below 4) resets the count to 0 and tweens the ring back to empty.
                // With keepCombo true, or comboCount already 4, GetCombo counts the landing. With
                // 3 lives the ring is left as it is and GetCombo is skipped.
                if (!keepCombo && comboCount < Tuner.comboNumber - 1)
                {
                    comboCount = 0;
                    if (extraLife != 3)
                    {
                        LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
                            GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
                        }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 0f, 1f).setEase(LeanTweenType.easeOutElastic);
                    }
                }
                else if (extraLife < 3)
                {
                    GetCombo(true);
                }
                // For a moving cup, its tweens are cancelled and MovingCup is stopped so the cup
                // stays still under the parked ball.
                if (TheCup.GetComponent<MovingCup>() != null)
                {
                    LeanTween.cancel(TheCup);
                    TheCup.GetComponent<MovingCup>().Stop = true;
                }
                // The reached cup's PlayerCup is enabled, and its direction is set relative to the
                // next cup as in the first-cup branch.
                TheCup.GetComponent<PlayerCup>().enabled = true;
                if (TheCup.transform.position.x <= TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
                {
                    TheCup.GetComponent<PlayerCup>().toRight = true;
                }
                nextCupType = TheCup.GetComponentInParent<FloorData>().nextCup.GetComponentInParent<FloorData>().cupType;

                if (TheCup.GetComponent<PlayerCup>().environmentType != 1)
                {
                    LeanTween.alpha(LightImage, 0f, 0.5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(()=> {
                        LightImage.gameObject.SetActive(false);
                    });
                }
                // The floor is marked as reached: its EnableBar is hidden, the floor and any
                // fall-apart pieces turn white, and the level text is dimmed.
                TheCup.GetComponent<PlayerCup>().EnableBar.SetActive(false);
                TheCup.GetComponent<PlayerCup>().Floor.GetComponent<Image>().color = Color.white;
                if (TheCup.GetComponent<PlayerCup>().fallable)
                {
                    foreach (GameObject item in TheCup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().LeftFallFloor)
                    {
                        item.GetComponent<Image>().color = Color.white;
                    }
                    foreach (GameObject item in TheCup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().RightFallFloor)
                    {
                        item.GetComponent<Image>().color = Color.white;
                    }
                }
                TheCup.GetComponent<PlayerCup>().LevelText.GetComponent<Text>().color = GameScene.halfWhite;
            }
            else if (!GameScene.GameOver)
            {
                GameObject newLuckyText = Instantiate(LuckyText, TheCup.transform);
                LeanTween.scale(newLuckyText,Vector3.one,0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(()=> {
                    LeanTween.textAlpha(newLuckyText.GetComponent<RectTransform>(), 0f, 0.2f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() => {
                        newLuckyText.SetActive(false);
                    });
                });
            }
            if (TheCup.GetComponent<PlayerCup>().ifHigh)
            {
                TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(false);
                TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(true);
            }
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
            // In this branch the ball's collider is also turned off after parking. The shot
            // coroutines turn it back on at launch.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            inCup = true;
            intoCup();
            // Every EffectBar plays its animation on each regular landing, including a landing
            // back in the same cup.
            foreach (GameObject item in EffectBar)
            {
                StartCoroutine(item.GetComponent<EffectBar>().EffectAni());
            }
        }
        else if (target.transform.tag == "Floor")
        {
            // With no spare life, the first floor touch damps the ball's velocity to 80%, marks a
            // red bar at its x position and starts GameOverAni2. Later touches are ignored through
            // once.
            if (extraLife == 0)
            {
                if (once == 0)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = gameObject.GetComponent<Rigidbody2D>().velocity * 0.8f;
                    if (!GameScene.GameOver)
                    {
                        // GameOver and the retry button are set only if the run was still live.
                        GameScene.GameOver = true;
                        GameScene.instance.RetryButton.SetActive(true);
                    }
                    target.transform.GetComponent<Floor>().CreateRedBar(transform.position.x);
                    Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                    once = 1;
                    StartCoroutine(GameOverAni2());
                }
            }
            // A ball already taken out of the simulation by revive starts no second revive.
            else if (extraLife > 0 && gameObject.GetComponent<Rigidbody2D>().simulated)
            {
                target.transform.GetComponent<Floor>().CreateRedBar(transform.position.x);
                Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                // The heart's running tweens are cancelled before revive records its position and
                // flies it to the ball.
                LeanTween.cancel(GameScene.instance.ExtraLifeHeart);
                if (TheCup.GetComponent<PlayerCup>().ifHigh)
                {
                    TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(false);
                    TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(true);
                }
                StartCoroutine(revive());
            }
        }
        else if (target.transform.tag == "CupEdge")
        {
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
        }
        else if (target.transform.tag == "Wall")
        {
            // A star particle is spawned as a child of the ball and removed 0.5 s later by
            // selfDistruct.
            GameObject newPartical = Instantiate(StarPartical, transform);
            newPartical.transform.SetParent(newPartical.transform.parent);
            StartCoroutine(selfDistruct(newPartical));
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Ice[Random.Range(0, 7)]);
        }
    }


    /// <summary>
    /// After a shot the ball's collider is a trigger, so it passes through objects and only these
    /// trigger callbacks fire. It becomes solid again when it enters an EnableBar.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "EnableBar")
        {
            gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
        }
        if (target.tag == "Wall")
        {
            // A wall trigger mirrors the horizontal velocity. For example (3, 5) becomes (-3, 5).
            GetComponent<Rigidbody2D>().velocity = new Vector2(-GetComponent<Rigidbody2D>().velocity.x, GetComponent<Rigidbody2D>().velocity.y);
            GameObject newPartical = Instantiate(StarPartical, transform);
            newPartical.transform.SetParent(newPartical.transform.parent);
            StartCoroutine(selfDistruct(newPartical));
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
        }
        else if (target.transform.tag == "ComboStar" && GetComponent<Rigidbody2D>().velocity.y < 0)
        {
            GameObject newPartical = Instantiate(StarPartical, transform);
            newPartical.transform.SetParent(newPartical.transform.parent);
            StartCoroutine(selfDistruct(newPartical));
            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Score);
        }
        else if (target.transform.tag == "Spring")
        {
            // Taking a spring counts as reaching its cup: TheCup, score, label, dark check and
            // combo are updated as on a landing. GetCombo(false) adds no combo popup, and
            // SpringAni then runs the climb.
            TheCup = target.GetComponent<Spring>().TheCup;
            TheCup.GetComponent<PlayerCup>().LevelText.GetComponent<Text>().color = GameScene.halfWhite;
            gamePoint = TheCup.GetComponentInParent<FloorData>().FloorPoint;
            GameScene.instance.TopLevelText.GetComponent<Text>().text = "得分：" + gamePoint;
            DarkAreaBar.instance.darkDetect();
            if (!keepCombo && comboCount < Tuner.comboNumber - 1)
            {
                comboCount = 0;
                if (extraLife != 3)
                {
                    LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
                        GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
                    }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 0f, 1f).setEase(LeanTweenType.easeOutElastic);
                }
            }
            else if (extraLife < 3)
            {
                GetCombo(false);
            }
            if (TheCup.GetComponent<PlayerCup>().environmentType != 1)
            {
                LeanTween.alpha(LightImage, 0f, 0.5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() => {
                    LightImage.gameObject.SetActive(false);
                });
            }
            StartCoroutine(SpringAni(target.transform.gameObject));
        }
        else if (target.transform.tag == "Rocket")
        {
            // Same bookkeeping as the spring branch, followed by the rocket climb in RocketAni.
            TheCup = target.GetComponent<Rocket>().TheCup;
            TheCup.GetComponent<PlayerCup>().LevelText.GetComponent<Text>().color = GameScene.halfWhite;
            gamePoint = TheCup.GetComponentInParent<FloorData>().FloorPoint;
            GameScene.instance.TopLevelText.GetComponent<Text>().text = "得分：" + gamePoint;
            DarkAreaBar.instance.darkDetect();
            if (!keepCombo && comboCount < Tuner.comboNumber - 1)
            {
                comboCount = 0;
                if (extraLife != 3)
                {
                    LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
                        GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
                    }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 0f, 1f).setEase(LeanTweenType.easeOutElastic);
                }
            }
            else if (extraLife < 3)
            {
                GetCombo(false);
            }
            if (TheCup.GetComponent<PlayerCup>().environmentType != 1)
            {
                LeanTween.alpha(LightImage, 0f, 0.5f).setEase(LeanTweenType.easeInOutSine).setOnComplete(() => {
                    LightImage.gameObject.SetActive(false);
                });
            }
            StartCoroutine(RocketAni(target.transform.gameObject));
        }
    }

    /// <summary>
    /// Counts one more combo step and tweens the ring to comboCount / Tuner.comboNumber; with
    /// comboNumber 5 and a count of 3 the ring goes to 0.6. The popup appears only when ifAni is
    /// set and the count is above 1. Reaching comboNumber tweens the ring to full (1.0), resets the
    /// count and grants a life.
    /// </summary>
    private void GetCombo(bool ifAni)
    {
        comboCount = comboCount + 1;
        if (comboCount > 0)
        {
            LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
                GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
            }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, (float)comboCount/(float)Tuner.comboNumber, 1f).setEase(LeanTweenType.easeOutElastic);
        }
        if (comboCount > 1 && ifAni)
        {
            ComboAni();
        }
        // ComboAni has already run for this count, so at the threshold it shows the extra-life
        // text rather than the combo count.
        if (comboCount == Tuner.comboNumber)
        {
            LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
                GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
            }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, (float)comboCount / (float)Tuner.comboNumber, 1f).setEase(LeanTweenType.easeOutElastic);
            comboCount = 0;
            GetLife();
        }

    }

    /// <summary>
    /// Colors the three small hearts so that the first extraLife of them are white and the rest
    /// black; for example 2 gives white, white, black. Each branch also pulses heart 0 from 0.75
    /// back to 0.5. Values outside 0 to 3 leave the hearts unchanged.
    /// </summary>
    private void checkLife()
    {
        if (extraLife == 3)
        {
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            GameScene.instance.ExtraLifeLittleHeart[0].GetComponent<Image>().color = Color.white;
            GameScene.instance.ExtraLifeLittleHeart[1].GetComponent<Image>().color = Color.white;
            GameScene.instance.ExtraLifeLittleHeart[2].GetComponent<Image>().color = Color.white;
        }
        else if (extraLife == 2)
        {
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            GameScene.instance.ExtraLifeLittleHeart[0].GetComponent<Image>().color = Color.white;
            GameScene.instance.ExtraLifeLittleHeart[1].GetComponent<Image>().color = Color.white;
            GameScene.instance.ExtraLifeLittleHeart[2].GetComponent<Image>().color = Color.black;
        }
        else if (extraLife == 1)
        {
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            GameScene.instance.ExtraLifeLittleHeart[0].GetComponent<Image>().color = Color.white;
            GameScene.instance.ExtraLifeLittleHeart[1].GetComponent<Image>().color = Color.black;
            GameScene.instance.ExtraLifeLittleHeart[2].GetComponent<Image>().color = Color.black;
        }
        else if (extraLife == 0)
        {
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.75f, 0.75f, 0.75f), 0.2f).setEase(LeanTweenType.easeInSine).setOnComplete(() => { LeanTween.scale(GameScene.instance.ExtraLifeLittleHeart[0], new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setEase(LeanTweenType.easeOutSine); });
            GameScene.instance.ExtraLifeLittleHeart[0].GetComponent<Image>().color = Color.black;
            GameScene.instance.ExtraLifeLittleHeart[1].GetComponent<Image>().color = Color.black;
            GameScene.instance.ExtraLifeLittleHeart[2].GetComponent<Image>().color = Color.black;
        }
    }

    private void ComboAni()
    {
        // The popup is placed 2 units above the ball with zero rotation, so it reads upright even
        // if the ball is spinning.
        ComboTextOnBall.transform.position = new Vector3(transform.position.x,transform.position.y+2f,transform.position.z);
        ComboTextOnBall.transform.eulerAngles = Vector2.zero;
        // Below the threshold it shows the combo count at scale 1. At the threshold it grows to
        // 1.2 and shows the extra-life text. Both end by shrinking to 0 over 0.1 s.
        if (comboCount < Tuner.comboNumber)
        {
            LeanTween.scale(ComboTextOnBall, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() => {
                LeanTween.scale(ComboTextOnBall, Vector3.zero, 0.1f).setEase(LeanTweenType.easeInOutSine);
            });
            ComboTextOnBall.GetComponent<Text>().text = "COMBO X" + string.Format("{0}", comboCount);
        }
        else
        {
            LeanTween.scale(ComboTextOnBall, new Vector3(1.2f,1.2f,1.2f), 0.7f).setEase(LeanTweenType.easeOutElastic).setOnComplete(() => {
                LeanTween.scale(ComboTextOnBall, Vector3.zero, 0.1f).setEase(LeanTweenType.easeInOutSine);
            }); ;
            ComboTextOnBall.GetComponent<Text>().text = "生命+1";
        }
    }

    /// <summary>
    /// Does nothing at 3 lives. Otherwise it raises both the life and the earned-life counters,
    /// recolors the hearts and grows the big heart to full size.
    /// </summary>
    private void GetLife()
    {
        if (extraLife < 3)
        {
            howManyCombo++;
            extraLife++;
            checkLife();
            LeanTween.scale(GameScene.instance.ExtraLifeHeart, Vector3.one, 1.2f).setEase(LeanTweenType.easeOutElastic);
        }
    }

    /// <summary>
    /// Spends one life after a floor touch. The ball is lifted 3 units, the heart flies onto it,
    /// the cup's floor is rebuilt, and the ball is parked back in TheCup with the combo reset. The
    /// steps wait in turn 0.3, 0.5, 0.2, 0.2 and 0.1 s, about 1.3 s in all, before the ball image
    /// is regrown.
    /// </summary>
    public IEnumerator revive()
    {
        // The heart's position is saved because it is tweened onto the ball and must be put back
        // at the end.
        Vector3 oringinalPosition = GameScene.instance.ExtraLifeHeart.transform.position;
        LeanTween.cancel(GameScene.instance.ExtraLifeHeart);
        if (instance.TheCup.GetComponent<PlayerCup>().ifHigh)
        {
            instance.TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(false);
            instance.TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(true);
        }
        // A death is added to dieInBossCount under the bossType of the current cup, or else of the
        // next cup, when either is in a boss section.
        if (instance.TheCup.transform.GetComponent<PlayerCup>().inBoss)
        {
            TechMgr.Datastore.GameDb.dieInBossCount[instance.TheCup.transform.GetComponent<PlayerCup>().bossType]++;
        }
        else if (instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().inBoss)
        {
            TechMgr.Datastore.GameDb.dieInBossCount[instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().bossType]++;
        }
        // Simulation is off during the animation, so the ball cannot collide again while it is
        // tweened upward, and a second floor hit in the same step starts no second revive.
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        // The life is removed one frame later, after the floor collision that started this.
        yield return new WaitForEndOfFrame();
        extraLife--;
        checkLife();
        TheCup.GetComponent<PlayerCup>().stopCup();
        TheCup.GetComponent<PlayerCup>().Stop = true;
        LeanTween.cancel(TheCup);
        // Unlike the landing branches, revive recomputes toRight in both directions.
        if (TheCup.transform.position.x <= TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
        {
            TheCup.GetComponent<PlayerCup>().toRight = true;
        }
        else
        {
            TheCup.GetComponent<PlayerCup>().toRight = false;
        }
        // With simulation off, this 3-unit rise is pure tweening; gravity and collisions play no
        // part.
        LeanTween.moveY(gameObject, transform.position.y+3f, 0.3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
            GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
        }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 1f, 0.2f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(GameScene.instance.ExtraLifeCircle, 180f, 0.6f).setOnComplete(()=> {
            LeanTween.rotateZ(GameScene.instance.ExtraLifeCircle, 360f, 0.6f);
        });
        LeanTween.scale(GameScene.instance.ExtraLifeCircle, new Vector3(3f,3f,3f), 0.6f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircleRainbow.GetComponent<RectTransform>(), 0f, 0.6f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircle.GetComponent<RectTransform>(), 0f, 0.6f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.scale(GameScene.instance.ExtraLifeHeart, new Vector3(2.5f,2.5f,2.5f), 0.5f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveX(GameScene.instance.ExtraLifeHeart, transform.position.x, 0.5f);
        LeanTween.moveY(GameScene.instance.ExtraLifeHeart, transform.position.y, 0.5f).setEase(LeanTweenType.easeOutCubic);

        // The cup's floor rebuilds itself. On fallable cups both fallen flags are cleared so the
        // halves count as standing again.
        StartCoroutine(TheCup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().Rebuld());
        if (TheCup.GetComponent<PlayerCup>().fallable)
        {
            TheCup.GetComponent<PlayerCup>().ifLeftFalled = false;
            TheCup.GetComponent<PlayerCup>().ifRightFalled = false;
        }
        yield return new WaitForSeconds(0.5f);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Revive);
        LeanTween.scale(GlassBallImage, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack);
        LeanTween.scale(GameScene.instance.ExtraLifeHeart, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack);
        yield return new WaitForSeconds(0.2f);

        foreach (var item in EffectBar)
        {
           StartCoroutine(item.GetComponent<EffectBar>().EffectAni());
        }

        yield return new WaitForSeconds(0.2f);
        LeanTween.scale(GameScene.instance.ExtraLifeCircle,Vector3.one, 0.3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.scale(GameScene.instance.ExtraLifeEmptyHeart, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutSine);
        // Alpha tweens with zero duration restore full opacity at once, after the 0.6 s fades
        // earlier in the sequence.
        GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = 0f;
        LeanTween.alpha(GameScene.instance.ExtraLifeCircle.GetComponent<RectTransform>(), 1f, 0f);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircleRainbow.GetComponent<RectTransform>(), 1f, 0f);
        GameScene.instance.ExtraLifeHeart.transform.position = oringinalPosition;
        // Simulation comes back on first, then intoCup snaps the ball onto the cup and makes its
        // body Static. The collider stays off until the next shot, and canPunch re-opens shooting.
        gameObject.GetComponent<Rigidbody2D>().simulated = true;
        inCup = true;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        intoCup();
        canPunch = true;
        TheCup.GetComponent<PlayerCup>().startCup();
        comboCount = 0;
        LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
            GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
        }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 0f, 1f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(GlassBallImage, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
    }

    /// <summary>
    /// Revive used when the cup itself has fallen. Ball and cup shrink to zero, and the cup is
    /// moved 200 local units above its saved height with a random tilt of -21 to 19 degrees. Both
    /// then grow back while the cup drops 2 units with a bounce and straightens. Shooting is
    /// blocked from the first step to the last, about 2.5 s of waits.
    /// </summary>
    public IEnumerator fallRevive()
    {
        Vector3 oringinalPosition = GameScene.instance.ExtraLifeHeart.transform.position;
        // The cup's local height is captured before anything moves, because the respawn height is
        // computed from it.
        float heightOfTheCup = TheCup.transform.localPosition.y;
        canPunch = false;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        if (instance.TheCup.transform.GetComponent<PlayerCup>().inBoss)
        {
            TechMgr.Datastore.GameDb.dieInBossCount[instance.TheCup.transform.GetComponent<PlayerCup>().bossType]++;
        }
        else if (instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().inBoss)
        {
            TechMgr.Datastore.GameDb.dieInBossCount[instance.TheCup.GetComponentInParent<FloorData>().nextCup.GetComponent<PlayerCup>().bossType]++;
        }
        yield return new WaitForSeconds(0.1f);
        LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
            GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
        }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 1f, 0.2f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.scale(GameScene.instance.ExtraLifeCircle, new Vector3(0.8f, 0.8f, 0.8f), 0.2f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.3f);
        LeanTween.cancel(GameScene.instance.ExtraLifeHeart);
        extraLife--;
        checkLife();
        TheCup.GetComponent<PlayerCup>().stopCup();
        TheCup.GetComponent<PlayerCup>().Stop = true;
        LeanTween.rotateZ(GameScene.instance.ExtraLifeCircle, 180f, 0.6f).setOnComplete(() => {
            LeanTween.rotateZ(GameScene.instance.ExtraLifeCircle, 360f, 0.6f);
        });
        LeanTween.scale(GameScene.instance.ExtraLifeCircle, new Vector3(3f, 3f, 3f), 0.6f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircleRainbow.GetComponent<RectTransform>(), 0f, 0.6f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircle.GetComponent<RectTransform>(), 0f, 0.6f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.moveX(GameScene.instance.ExtraLifeHeart, transform.position.x, 0.6f).setEase(LeanTweenType.easeOutCubic);
        // Here the heart flies to 5 units below the ball instead of onto it, over 0.6 s.
        LeanTween.moveY(GameScene.instance.ExtraLifeHeart, transform.position.y - 5f, 0.6f);
        yield return new WaitForSeconds(0.6f);
        StartCoroutine(TheCup.GetComponent<PlayerCup>().Floor.GetComponent<Floor>().Rebuld());
        if (TheCup.GetComponent<PlayerCup>().fallable)
        {
            TheCup.GetComponent<PlayerCup>().ifLeftFalled = false;
            TheCup.GetComponent<PlayerCup>().ifRightFalled = false;
        }
        TheCup.transform.localScale = Vector3.zero;
        transform.localScale = Vector3.zero;
        // Tweens on both objects are cancelled before they are repositioned, so no earlier tween
        // drags them away from the new spot.
        LeanTween.cancel(gameObject);
        LeanTween.cancel(TheCup);
        TheCup.transform.localPosition = new Vector3(0f, heightOfTheCup+200f, 0f);
        // The integer Random.Range gives a tilt from -21 to 19 degrees, which the later rotateZ
        // tween brings back to 0.
        TheCup.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(-21, 20));
        if (TheCup.transform.position.x <= TheCup.GetComponentInParent<FloorData>().nextCup.transform.position.x)
        {
            TheCup.GetComponent<PlayerCup>().toRight = true;
        }
        else
        {
            TheCup.GetComponent<PlayerCup>().toRight = false;
        }
        GameScene.instance.ExtraLifeHeart.transform.localScale = Vector3.zero;
        yield return new WaitForEndOfFrame();
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Revive);
        LeanTween.scale(gameObject, Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(TheCup.transform.gameObject, Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.2f);
        LeanTween.scale(GameScene.instance.ExtraLifeCircle, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.scale(GameScene.instance.ExtraLifeEmptyHeart, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutSine);
        GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = 0f;
        LeanTween.alpha(GameScene.instance.ExtraLifeCircle.GetComponent<RectTransform>(), 1f, 0f);
        LeanTween.alpha(GameScene.instance.ExtraLifeCircleRainbow.GetComponent<RectTransform>(), 1f, 0f);
        LeanTween.moveY(TheCup, TheCup.transform.position.y-2f, 0.5f).setEase(LeanTweenType.easeOutBounce);
        LeanTween.rotateZ(TheCup, 0f, 0.5f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.5f);
        if (instance.TheCup.GetComponent<PlayerCup>().ifHigh)
        {
            instance.TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(false);
            instance.TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(true);
        }
        GameScene.instance.ExtraLifeHeart.transform.position = oringinalPosition;
        GameScene.instance.ExtraLifeHeart.transform.localScale = Vector3.zero;
        gameObject.GetComponent<Rigidbody2D>().simulated = true;
        canPunch = true;
        comboCount = 0;
        LeanTween.value(GameScene.instance.ExtraLifeCircleRainbow, (float score) => {
            GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount = score;
        }, GameScene.instance.ExtraLifeCircleRainbow.GetComponent<Image>().fillAmount, 0f, 1f).setEase(LeanTweenType.easeOutElastic);
        TheCup.GetComponent<PlayerCup>().startCup();
    }

    /// <summary>
    /// Balloon climb. The score is bumped, the ball is lifted off the spring, and the spring's
    /// balloon is attached to the ball. Ball and World then tween upward for 2 s while
    /// Tuner.flyFloor floors are built. Finally the ball is handed back to physics with an upward
    /// kick.
    /// </summary>
    IEnumerator SpringAni(GameObject TargetSpring)
    {
        balloonCount++;
        if (TheCup.GetComponent<PlayerCup>().ifHigh)
        {
            // Score bump: gamePoint + Tuner.springFloor - 1, with one more subtracted if the
            // current cup is high. For example FloorPoint 10 and springFloor 5 give 14, or 13 from
            // a high cup. The label is not refreshed here, and the next landing replaces the value
            // with that cup's FloorPoint.
            gamePoint = gamePoint - 1;
        }
        gamePoint = (gamePoint + Tuner.springFloor) - 1;
        // Tweens on World are cancelled first, so a scroll still running from the last landing
        // does not fight the climb scroll.
        LeanTween.cancel(World);
        yield return new WaitForEndOfFrame();
        fly = true;
        inCup = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        // The ball is moved to the layer above its floor, then its collider and simulation are
        // turned off so only tweens move it during the pickup.
        transform.SetParent(TheCup.transform.parent.transform.parent);
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        yield return new WaitForEndOfFrame();
        // The spring's own collider is disabled so the ball cannot trigger it a second time.
        TargetSpring.GetComponentInChildren<CircleCollider2D>().enabled = false;
        LeanTween.scale(TargetSpring.GetComponentInChildren<Spring>().Bubble, Vector3.zero, 0.4f).setEase(LeanTweenType.easeInBack);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.BubbleBreak);
        LeanTween.moveY(gameObject, TargetSpring.transform.position.y + 1f, 0.2f).setEase(LeanTweenType.easeOutSine); ;
        
        LeanTween.moveX(gameObject, TargetSpring.transform.parent.transform.position.x, 0.3f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.2f);

        LeanTween.scaleX(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[0], 0f, 0.2f).setEase(LeanTweenType.easeInSine);
        LeanTween.moveY(gameObject, TargetSpring.transform.position.y, 0.2f).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(BuildInfinity.instance.BuildFloors(Tuner.flyFloor));
        foreach (var item in TargetSpring.GetComponentInChildren<Spring>().EffectBar)
        {
            StartCoroutine(item.GetComponent<EffectBar>().EffectAni());
        }
        yield return new WaitForSeconds(0.1f);
        LeanTween.scaleX(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1], 1f, 0.2f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveY(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1], TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1].transform.position.y-0.5f,0.5f).setEase(LeanTweenType.easeOutCirc) ;
        LeanTween.moveY(gameObject, TargetSpring.transform.position.y - 1.5f, 0.5f).setEase(LeanTweenType.easeOutCirc); ;
        // The second balloon image becomes the ball's first child, so it is drawn behind the ball
        // and rises with it.
        TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1].transform.SetParent(transform);
        TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1].transform.SetSiblingIndex(0);
        yield return new WaitForSeconds(0.5f);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Balloon);
        // For the climb the ball is lifted one more level in the hierarchy and returned to
        // theParent afterwards. World's scroll therefore does not carry it while it tweens to y =
        // 0.
        GameObject theParent = transform.parent.transform.gameObject;
        transform.SetParent(transform.parent.transform.parent);
        LeanTween.moveY(gameObject, 0f, 2f).setEase(LeanTweenType.easeInSine);
        // The World target is its current y minus BuildPointY minus 2.88. For example, with
        // BuildPointY 20 and World at -50, World ends at -72.88.
        LeanTween.moveY(World, World.transform.position.y - instance.BuildPointY - 2.88f, 2f).setEase(LeanTweenType.easeInOutSine);
        GetComponent<Rigidbody2D>().angularVelocity = 0f;
        yield return new WaitForSeconds(2f);
        transform.SetParent(theParent.transform);
        TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1].transform.SetParent(transform.parent.transform.parent);

        // Random.Range(0, 2) yields 0 or 1, so the balloon drifts right or left with equal chance.
        // The x target is ±Screen.width / 150, for example ±7.2 for a width of 1080. The y target
        // is Screen.height / 250, for example 7.68 for a height of 1920. The balloon is destroyed
        // when its tween completes, if it still exists.
        if (Random.Range(0, 2) == 0)
        {
            LeanTween.moveX(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1], Screen.width / 150f, 2f).setEase(LeanTweenType.easeInSine);
        }
        else
        {
            LeanTween.moveX(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1], -Screen.width / 150f, 2f).setEase(LeanTweenType.easeInSine);
        }
        LeanTween.moveY(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1], Screen.height / 250f, 2f).setEase(LeanTweenType.easeOutSine).setOnComplete(()=> {
        if (TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1] != null)
        {
            Destroy(TargetSpring.GetComponentInChildren<Spring>().BalloonImage[1]);
        }
        });
        rocket = false;
        spring = true;

        // Collider and simulation come back on together. The ball then gets an upward velocity of
        // 10 and gravity 6, half the shot gravity, and falls into a cup under physics.
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().simulated = true;

        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 10f, 0f);
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 6f;
    }


    /// <summary>
    /// Rocket climb. The score is bumped by Tuner.rocketFloor, and the ball hops onto the rocket,
    /// which settles and squashes. The ball, the rocket and World then tween up over 1.3 s. The
    /// spent rocket drops away and is destroyed, and the ball is released with the same upward kick
    /// as the spring.
    /// </summary>
    IEnumerator RocketAni(GameObject TargetRocket)
    {
        rocketCount++;
        // Same score bump as SpringAni, using Tuner.rocketFloor: a FloorPoint of 10 with
        // rocketFloor 8 gives 17, or 16 from a high cup.
        if (TheCup.GetComponent<PlayerCup>().ifHigh)
        {
            gamePoint = gamePoint - 1;
        }
        gamePoint = (gamePoint + Tuner.rocketFloor) - 1;
        LeanTween.cancel(World);
        yield return new WaitForEndOfFrame();
        fly = true;
        spring = false;
        rocket = true;
        inCup = false;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        TargetRocket.GetComponentInChildren<CircleCollider2D>().enabled = false;
        LeanTween.scale(TargetRocket.GetComponentInChildren<Rocket>().Bubble, Vector3.zero, 0.4f).setEase(LeanTweenType.easeInBack);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.BubbleBreak);
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
        LeanTween.moveY(gameObject, TargetRocket.transform.position.y + 2f, 0.2f).setEase(LeanTweenType.easeOutSine); ;

        LeanTween.moveX(gameObject, TargetRocket.transform.parent.transform.position.x, 0.3f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.2f);
        LeanTween.moveY(gameObject, transform.position.y-1f, 0.2f).setEase(LeanTweenType.easeInSine); ;
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(BuildInfinity.instance.BuildFloors(Tuner.rocketFloor));
        foreach (var item in TargetRocket.GetComponentInChildren<Rocket>().EffectBar)
        {
            StartCoroutine(item.GetComponent<EffectBar>().EffectAni());
        }
        // The rocket's parent drops by 4.75 - 2.587 = 2.163 units with a bounce, and the ball then
        // settles 0.17 units below the rocket's top.
        LeanTween.moveY(TargetRocket.transform.parent.gameObject, TargetRocket.transform.parent.transform.position.y - (4.75f - 2.587f), 0.7f).setEase(LeanTweenType.easeOutBounce);
        LeanTween.scale(TargetRocket, Vector3.one, 0.7f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveY(gameObject, TargetRocket.transform.position.y - 0.12f - 0.05f, 0.7f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.7f);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.RocketReady);
        // Launch wind-up: the rocket squashes to (1.2, 0.5) while the ball dips 0.65 units, then
        // both spring back over 0.2 and 0.1 s.
        LeanTween.move(gameObject, new Vector3(TargetRocket.transform.position.x, transform.position.y - 0.65f, transform.position.z), 0.2f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.scale(TargetRocket, new Vector3(1.2f,0.5f,1f), 0.2f).setEase(LeanTweenType.easeOutCirc);
        yield return new WaitForSeconds(0.2f);
        LeanTween.scale(TargetRocket, Vector3.one, 0.2f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.move(gameObject, new Vector3(TargetRocket.transform.position.x, transform.position.y + 0.65f, transform.position.z), 0.1f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.2f);
        //火尾播放
        StartCoroutine(TargetRocket.GetComponentInChildren<Rocket>().RocketAni());
        GameObject theParent = transform.parent.transform.gameObject;
        transform.SetParent(transform.parent.transform.parent);
        // Both the ball and the rocket's parent are moved up the hierarchy before the 1.3 s climb
        // tweens start. The ball is returned to theParent when the climb ends.
        TargetRocket.transform.parent.SetParent(transform.parent.transform.parent);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Rocket);
        //第一次升空
        LeanTween.moveY(TargetRocket.transform.parent.gameObject, -2.2f, 1.3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveY(gameObject, 0f, 1.3f).setEase(LeanTweenType.easeOutSine);
        LeanTween.moveY(World, World.transform.position.y - instance.BuildPointY - 2.88f, 1.3f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(1.3f);
        transform.SetParent(theParent.transform);
        // The spent rocket falls 20 units over 0.7 s and its whole parent object is destroyed on
        // completion. Meanwhile it turns to a random angle of -50 to 49 degrees.
        LeanTween.moveY(TargetRocket.transform.parent.gameObject, TargetRocket.transform.position.y - 20, 0.7f).setEase(LeanTweenType.easeInSine).setOnComplete(()=> {
            Destroy(TargetRocket.transform.parent.gameObject);
        });
        LeanTween.rotateZ(TargetRocket, Random.Range(-50, 50), 0.7f).setEase(LeanTweenType.easeOutSine);
        spring = false;
        rocket = true;
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().simulated = true;
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 10f, 0f);
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 6f;
    }

    /// <summary>
    /// Brings the ball into play one frame after Start. After a level-up stall it waits 0.3 s,
    /// grows the ball over 0.5 s and kicks it upward. Otherwise the scale is set at once.
    /// </summary>
    IEnumerator BallBegin()
    {
        yield return new WaitForEndOfFrame();
        if (CreateLevelInfinity.ifLevelUpStall)
        {
            yield return new WaitForSeconds(0.3f);
            // The ball's scale is Tuner.PlayerCupSize capped at 1: 0.8 gives 0.8 and 1.3 gives 1.
            // Only the capped branch waits out its 0.5 s tween before continuing.
            if (Tuner.PlayerCupSize < 1f)
            {
                LeanTween.scale(transform.gameObject, new Vector3(Tuner.PlayerCupSize, Tuner.PlayerCupSize, Tuner.PlayerCupSize), 0.5f).setEase(LeanTweenType.easeOutBack);
            }
            else
            {
                LeanTween.scale(transform.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
                yield return new WaitForSeconds(0.5f);
            }
        }
        else
        {
            if (Tuner.PlayerCupSize < 1f)
            {
                LeanTween.scale(transform.gameObject, new Vector3(Tuner.PlayerCupSize, Tuner.PlayerCupSize, Tuner.PlayerCupSize), 0f).setEase(LeanTweenType.easeOutBack);
            }
            else
            {
                LeanTween.scale(transform.gameObject, Vector3.one, 0f).setEase(LeanTweenType.easeOutBack);
            }
        }
        yield return new WaitForEndOfFrame();
        // Physics and input are opened only after the scale is set: the collider is enabled,
        // GameOver cleared and the hand shown.
        GetComponent<CircleCollider2D>().enabled = true;
        GameScene.GameOver = false;
        Hand.SetActive(true);
        if (CreateLevelInfinity.ifLevelUpStall)
        {
            // The stall flag is consumed here, so only the first ball after a level-up gets the
            // upward velocity of 10.
            CreateLevelInfinity.ifLevelUpStall = false;
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 10f, 0f);
        }
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 6f;
    }

    /// <summary>
    /// Standard launch. keepCombo is copied from the cup, then the hand swings for Tuner.PunchTime.
    /// A delay cup holds the ball for Tuner.delayTime with inDelay set. The cup kicks up 150 local
    /// units and tilts randomly, and the ball is freed as a Dynamic trigger above its floor. A
    /// frame later it gets its velocity and gravity 12, while the cup bounces back and re-tilts and
    /// the hand leaves.
    /// </summary>
    private IEnumerator ShootBasicAni()
    {
        keepCombo = TheCup.GetComponent<PlayerCup>().keepCombo;
        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0f, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.GetComponent<HandSmoke>().CreateSmoke();
        if (TheCup.GetComponent<PlayerCup>().ifDelay)
        {
            inDelay = true;
            yield return new WaitForSeconds(Tuner.delayTime);
            inDelay = false;
        }
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150f, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        inCup = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // The collider becomes a trigger, so the rising ball passes through things until an
        // EnableBar trigger makes it solid again.
        GetComponent<CircleCollider2D>().isTrigger = true;
        yield return new WaitForEndOfFrame();
        // A tilted cup adds sideways speed basicBallForce × tileAngle / 90, negative for a left
        // tilt. For example, force 20 and angle 30 give (±6.67, 20); an untilted cup gives (0,
        // 20).
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.basicBallForce, 0f);
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.basicBallForce, 0f);
            }
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, Tuner.basicBallForce, 0f);
        }
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 12f;
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150f, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);
        // The cup returns to its resting tilt: +tileAngle for a left tilt, -tileAngle for a right
        // tilt, 0 otherwise.
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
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
            LeanTween.rotateZ(TheCup, 0f, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }
        LeanTween.moveX(Hand, 20f, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        // A zero-duration rotate snaps the hand back to -90 degrees. A frame later it moves -10
        // along its own rotated x axis.
        LeanTween.rotateZ(Hand,-90f, 0f);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10f, 0f, 0f);
    }

    /// <summary>
    /// Same sequence as ShootBasicAni. The vertical speed comes from Tuner.narrowBallForce while
    /// the tilt's sideways speed still uses basicBallForce; for example 25 and 20 at 30 degrees
    /// give (±6.67, 25).
    /// </summary>
    private IEnumerator ShootNarrowAni()
    {
        keepCombo = TheCup.GetComponent<PlayerCup>().keepCombo;
        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0f, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.GetComponent<HandSmoke>().CreateSmoke();
        if (TheCup.GetComponent<PlayerCup>().ifDelay)
        {
            inDelay = true;
            yield return new WaitForSeconds(Tuner.delayTime);
            inDelay = false;
        }
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150f, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        inCup = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        GetComponent<CircleCollider2D>().isTrigger = true;
        yield return new WaitForEndOfFrame();
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.narrowBallForce, 0f);
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(Tuner.basicBallForce * Tuner.tileAngle / 90, Tuner.narrowBallForce, 0f);
            }
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, Tuner.narrowBallForce, 0f);
        }
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 12f;
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150f, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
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
            LeanTween.rotateZ(TheCup, 0f, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }
        LeanTween.moveX(Hand, 20f, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(Hand, -90f, 0);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10f, 0, 0);
    }

    /// <summary>
    /// Launch for high cups. The spring sprite is swapped to index 1 at the punch, and
    /// Tuner.highBallForce sets both the vertical speed and the tilt's sideways speed. Unlike the
    /// other two shots, inDelay stays false during the delay-cup wait here.
    /// </summary>
    private IEnumerator ShootHighAni()
    {
        keepCombo = TheCup.GetComponent<PlayerCup>().keepCombo;
        yield return new WaitForEndOfFrame();
        LeanTween.rotateZ(Hand, 0f, Tuner.PunchTime).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(Tuner.PunchTime);
        TheCup.GetComponent<PlayerCup>().Spring[0].SetActive(false);
        TheCup.GetComponent<PlayerCup>().Spring[1].SetActive(true);
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Punch);
        Hand.GetComponent<HandSmoke>().CreateSmoke(); 
        if (TheCup.GetComponent<PlayerCup>().ifDelay)
        {
            yield return new WaitForSeconds(Tuner.delayTime);
        }
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y + 150f, 0.1f).setEase(LeanTweenType.easeOutSine);
        LeanTween.rotateZ(TheCup, Random.Range(-20, 21), 0.2f).setEase(LeanTweenType.easeInOutSine);
        inCup = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        transform.SetParent(TheCup.transform.parent.transform.parent);
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        GetComponent<CircleCollider2D>().isTrigger = true;
        yield return new WaitForEndOfFrame();
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-Tuner.highBallForce * Tuner.tileAngle / 90, Tuner.highBallForce, 0f);
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(Tuner.highBallForce * Tuner.tileAngle / 90, Tuner.highBallForce, 0f);
            }

        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, Tuner.highBallForce, 0f);
        }
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 12f;
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(TheCup, TheCup.transform.localPosition.y - 150f, 0.6f).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(0.1f);
        if (TheCup.GetComponent<PlayerCup>().ifTilt)
        {
            if (TheCup.GetComponent<PlayerCup>().ifTiltLeft)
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
            LeanTween.rotateZ(TheCup, 0f, 0.2f).setEase(LeanTweenType.easeInOutSine);
        }
        LeanTween.moveX(Hand, 20f, 0.3f).setEase(LeanTweenType.easeInExpo);
        yield return new WaitForSeconds(0.3f);
        LeanTween.rotateZ(Hand, -90, 0);
        yield return new WaitForEndOfFrame();
        Hand.transform.Translate(-10f, 0f, 0f);

    }

    private IEnumerator GameOverAni()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Ends the run. The current floor and the ball go under World, and every live cup in
    /// BuildInfinity.cupList is grayed and stopped. The record and the gift rate are then updated,
    /// the run is saved through saveEndlessData, and the level restarts. Each step is one frame
    /// apart.
    /// </summary>
    private IEnumerator GameOverAni2()
    {
        yield return new WaitForEndOfFrame();
        TheCup.transform.parent.transform.SetParent(World.transform);
        transform.SetParent(World.transform);
        for (int i = 0; i < BuildInfinity.instance.cupList.Count; i++)
        {
            // Null entries are skipped; a cup that has been destroyed compares equal to null in
            // Unity.
            if (BuildInfinity.instance.cupList[i] != null)
            {
                Color tempColor = BuildInfinity.instance.cupList[i].GetComponentInParent<FloorData>().CupImage.GetComponent<Image>().color;
                if (BuildInfinity.instance.cupList[i].GetComponent<PlayerCup>().ifHigh)
                {
                    // Grayscale uses the luminance weights 0.3, 0.59 and 0.11. For example (1,
                    // 0.5, 0) becomes a gray of 0.595 in each channel. A high cup's SpecialObj is
                    // set to the gray of the cup image's color, not of its own color.
                    BuildInfinity.instance.cupList[i].GetComponentInParent<FloorData>().SpecialObj.GetComponent<Image>().color = new Color(tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f, tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f, tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f);
                }
                BuildInfinity.instance.cupList[i].GetComponentInParent<FloorData>().CupImage.GetComponent<Image>().color = new Color(tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f, tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f, tempColor.r * 0.3f + tempColor.g * 0.59f + tempColor.b * 0.11f);
                LeanTween.cancel(BuildInfinity.instance.cupList[i]);
                BuildInfinity.instance.cupList[i].GetComponent<PlayerCup>().Stop = true;
            }
        }
        yield return new WaitForEndOfFrame();
        if (gamePoint > TechMgr.Datastore.GameDb.endlessHighestScore)
        {
            TechMgr.Datastore.GameDb.endlessHighestScore = gamePoint;
            GameScene.instance.saveEndlessData(true, howManyCombo, rocketCount, balloonCount);
            // On a new record the gift rate is 0.7 - 0.02 per entry in endlessRetrySessionList,
            // for example 0.6 with 5 entries, and 0.3 from 20 entries on. Without a record it
            // rises by 0.05 while below 0.7, so it can end as high as just under 0.75, for example
            // 0.68 to 0.73.
            if (TechMgr.Datastore.GameDb.endlessRetrySessionList.Count < 20)
            {
                TechMgr.Datastore.GameDb.endlessGiftRate = 0.7f - 0.02f * TechMgr.Datastore.GameDb.endlessRetrySessionList.Count;
            }
            else
            {
                TechMgr.Datastore.GameDb.endlessGiftRate = 0.3f;
            }
        }
        else
        {
            GameScene.instance.saveEndlessData(false, howManyCombo, rocketCount, balloonCount);
            if (TechMgr.Datastore.GameDb.endlessGiftRate < 0.7f)
            {
                TechMgr.Datastore.GameDb.endlessGiftRate += 0.05f;
            }
        }
        yield return new WaitForEndOfFrame();
        CreateLevelInfinity.instance.RestartLevel();
    }

    /// <summary>
    /// Parks the ball in TheCup, so TheCup must already be the new cup. Spin is cleared and the
    /// ball snaps above the cup's centre at z = -1. It becomes the cup's child so it moves with the
    /// cup, and its body turns Static so physics leaves it alone.
    /// </summary>
    void intoCup()
    {
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        // Offsets are checked in this order: a delay cup gives x + 0.35 and y + 0.7, narrow y +
        // 1.7, high y + 1.3, and any other cup y + 0.7.
        if (TheCup.GetComponent<PlayerCup>().ifDelay)
        {
            transform.position = new Vector3(TheCup.transform.position.x + 0.35f, TheCup.transform.position.y + 0.7f, -1);
        }
        else if (TheCup.GetComponent<PlayerCup>().ifNarrow)
        {
            transform.position = new Vector3(TheCup.transform.position.x, TheCup.transform.position.y + 1.7f, -1);
        }
        else if (TheCup.GetComponent<PlayerCup>().ifHigh)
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
    /// Destroys the given particle 0.5 s after it was spawned.
    /// </summary>
    IEnumerator selfDistruct(GameObject star)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(star);
    }
}
