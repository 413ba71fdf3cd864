/*
 * Moves a player cup back and forth between the left and right edges of the screen with LeanTween.
 * When the ball is in this cup and it reaches an edge whose floor has already collapsed, the run
 * ends or a life is spent. Start launches the CupMove coroutine by name unless ifFirst is set; in
 * that case startCup must launch it, and stopCup halts it. CupMove does the conveyor, tilt, block
 * and collider setup once, makes a partial first trip sized to the current position, then loops
 * for good on one of four paths chosen by ifFast and toRight. The game-over helpers save results,
 * recompute the shared GameScene.rubberBandingExtraTime that lengthens every trip after failures,
 * and restart the level; RainbowAni scrolls two combo strips on its own.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// ifFast, toRight, ifConveyor and ifBlock are read once, when CupMove starts and picks its path.
/// Stop, ifTilt and fallable are read again at every leg, so changing them while the cup is moving
/// takes effect at the next edge.
/// </summary>
public class PlayerCup : MonoBehaviour
{
    /// <summary>
    /// Must carry a BoxCollider2D and a Floor component. CupMove turns the collider's trigger mode
    /// off when it starts. While fallable is set, it also starts leftFloorFall or rightFloorFall
    /// the first time the cup reaches that side.
    /// </summary>
    public GameObject Floor;
    public GameObject LevelText;
    public GameObject EnableBar;
    /// <summary>
    /// Scaled to full X size over 0.5 s when CupMove starts with ifBlock set; nothing here scales
    /// it back down.
    /// </summary>
    public GameObject BlockItem;
    /// <summary>
    /// Needs a Conveyor component; CupMove sets its Started flag when ifConveyor is true.
    /// </summary>
    public GameObject Conveyor;
    public GameObject[] Spring;
    public GameObject TheStarPoint;
    /// <summary>
    /// RainbowAni indexes elements 0 and 1 directly and needs a RectTransform on each, so the array
    /// must hold at least two entries.
    /// </summary>
    public GameObject[] ComboObj;
    public GameObject CupSpring;
    public GameObject CupRocket;

    private float cupMoveTargetX; //玩家移动目标位置
    /// <summary>
    /// True sends the first trip to the right edge. It also decides which endless loop CupMove
    /// enters, so changing it after the coroutine has begun has no effect until CupMove is started
    /// again.
    /// </summary>
    public bool toRight;
    /// <summary>
    /// Once true, the loop issues no new moves and stops CupMove. The game-over branches set it,
    /// and CupMove clears it each time it starts.
    /// </summary>
    public bool Stop;
    /// <summary>
    /// When true, Start does not launch CupMove, so the cup stays still until startCup is called.
    /// </summary>
    public bool ifFirst;
    /// <summary>
    /// Picks Tuner.PlayerCupFastTime instead of Tuner.PlayerCupTime as the base time for a full
    /// edge-to-edge trip. The fast path never falls through into the normal one, because its loops
    /// have no exit.
    /// </summary>
    public bool ifFast;
    public bool ifHigh;
    /// <summary>
    /// With ifTilt, the cup is rotated by Tuner.tileAngle at the start of each trip: positive
    /// before a leftward trip, negative before a rightward one.
    /// </summary>
    public bool ifTilt;
    /// <summary>
    /// Records which tilt was applied last: true for the positive, leftward-trip angle. In the
    /// loops it is set 0.05 s after the 0.1 s rotation begins.
    /// </summary>
    public bool ifTiltLeft;
    public bool ifDelay;
    public bool ifBlock;
    public bool ifNarrow;
    public bool ifConveyor;
    /// <summary>
    /// The first arrival at each side only starts that side's floor collapse. Any later arrival
    /// there, while the ball is in this cup and the game is not over, ends the run or costs an
    /// extra life.
    /// </summary>
    public bool fallable;
    /// <summary>
    /// Set once the left floor's collapse has been started, and never cleared in this class. A
    /// CupMove that is started again therefore treats an already collapsed side as deadly on its
    /// very first arrival.
    /// </summary>
    public bool ifLeftFalled;
    /// <summary>
    /// Same rule as ifLeftFalled, for the right floor.
    /// </summary>
    public bool ifRightFalled;

    // 小于LeftRightFallableRate概率为true
    public int LeftRightFallableRate;
    public int LeftRightFallable;

    public int environmentType;
    public bool inBoss;
    public int bossType;
    public bool levelDarkStartHere;
    private float colorFlowTime = 2f; // 霓虹地形，卡牌渐变的流动时间
    /// <summary>
    /// Cached wait of half the 0.1 s tilt rotation, shared by every tilt step so no new wait object
    /// is made per leg.
    /// </summary>
    private WaitForSeconds waitForSeconds_0_05 = new WaitForSeconds(0.05f);
    /// <summary>
    /// Starts true and is set false in the CupMove loops after the edge check that ends each pass's
    /// first leg; nothing in this class sets it back to true.
    /// </summary>
    public bool keepCombo = true;

    /// <summary>
    /// Its length is fixed when the component is created, using the Tuner.PlayerCupFastTime and
    /// GameScene.rubberBandingExtraTime of that moment. The tween durations in the fast path, by
    /// contrast, read the shared extra time again at every leg. Only the fast path's full legs use
    /// this wait.
    /// </summary>
    private WaitForSeconds waitForSeconds_OneMove = new WaitForSeconds(Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime); //等待玩家移动完一次

    /// <summary>
    /// CupMove is started with the string overload so that StopCoroutine("CupMove") can stop it.
    /// </summary>
    void Start()
    {
        if (!ifFirst)
        {
            // The coroutine runs up to its first yield inside this call, before cupMoveTargetX is
            // assigned below. CupMove first reads that field after the yield, so the value is
            // ready by then.
            StartCoroutine("CupMove");
        }

		// The screen width is rescaled to a reference 2272 units tall, and the cup's own width is
		// taken off to give the span its centre can travel. The result is divided by 200, i.e.
		// half that span divided by 100. Example: on 1080×1920, 1920/2272 ≈ 0.845 and 1080/0.845 ≈
		// 1278; with a cup 200 wide the span is 1078 and the target is 5.39. The cup then moves
		// between +5.39 and -5.39.
		cupMoveTargetX = (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 200f; //玩家移动目标位置
    }

    /// <summary>
    /// Halts only a CupMove started by name, as both launch points here do. It leaves Stop
    /// unchanged, and a LeanTween move already running still finishes.
    /// </summary>
    public void stopCup()
    {
        StopCoroutine("CupMove");
    }

    /// <summary>
    /// Each call starts a fresh CupMove from wherever the cup is now. It repeats the conveyor,
    /// tilt, block and collider setup, and makes a new partial first trip.
    /// </summary>
    public void startCup()
    {
        StartCoroutine("CupMove");
    }

    /// <summary>
    /// Each of the four paths first makes a partial trip to an edge, timed so the cup keeps the
    /// speed of a full trip. It then alternates full trips forever, checking the edge after each
    /// arrival. The coroutine ends only when stopped, through stopCup or its own StopCoroutine call
    /// once Stop is set.
    /// </summary>
    public IEnumerator CupMove()
    {
        // Cleared so that a restart after a game over moves the cup again.
        Stop = false;

        // 输送带玩法
        if(ifConveyor)
            Conveyor.GetComponent<Conveyor>().Started = true;

        // 防止开始时，侧滑的板子
        if (ifTilt)
        {
            // The lean for the first trip is applied before any move. ifTiltLeft is set at once
            // here, unlike the loops, which set it after a 0.05 s wait.
            if (toRight)
            {
                LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);
                ifTiltLeft = false;
            }
            else
            {
                LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);
                ifTiltLeft = true;
            }
        }

        // 堵地板
        if (ifBlock)
        {
            // The block item grows to full width over 0.5 s, while the cup's first move starts
            // after only one frame.
            LeanTween.scaleX(BlockItem, 1f, 0.5f).setEase(LeanTweenType.easeInOutSine);
        }

        // A trigger collider only reports overlaps. Turning the trigger off makes the floor a
        // solid collider again before the cup starts moving.
        if (Floor.GetComponent<BoxCollider2D>().isTrigger)
        {
            Floor.GetComponent<BoxCollider2D>().isTrigger = false;
        }

        // Waits for the end of the frame. Start assigns cupMoveTargetX after this first yield is
        // reached, so the moves below see the computed target.
        yield return new WaitForEndOfFrame();


        #region fast move with no speed changing
        // 固定时间玩法
        if (ifFast)
        {
                // 从往右移动
                if (toRight)
                {
                    // The full-trip time is scaled by the share of the span still to cover to the
                    // right, (span/2 - localX)/span. Example: span 1078 and localPosition.x 0 give
                    // 0.5, so a 0.8 s trip takes 0.4 s. At the left end, localX -539, the share is
                    // 1 and the full time is used.
                    LeanTween.moveX(this.gameObject, cupMoveTargetX, (Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime) //橡皮筋拉伸时间
                                                                     * (-transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2)
                                                                     / (Screen.width/(Screen.height/2272f) - GetComponent<RectTransform>().sizeDelta.x))
                                                                    .setEase(LeanTweenType.easeInOutSine);
                    // Waits exactly as long as the tween just started, using the same expression.
                    // The cup has not moved yet in this frame, so both calculations give the same
                    // duration.
                    yield return new WaitForSeconds((Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime) * (-transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2) / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x));

                    // 落死出局
                    if (fallable)
                    {
                        // First arrival at the right edge: only the right floor's collapse is
                        // started, and the cup carries on unharmed.
                        if (!ifRightFalled)
                        {
                            ifRightFalled = true;
                            StartCoroutine(Floor.GetComponent<Floor>().rightFloorFall());
                        }
                        else
                        {
                            // A later arrival, after that side has collapsed, counts only if the
                            // game is not over yet and the ball is in this very cup.
                            if (fallable && !GameScene.GameOver)
                            {
                                // Endless mode reads GlassBallInfinity; the level-mode branch
                                // below reads GlassBall.
                                if (!GameScene.isInLevelMode)
                                {
                                    if (GlassBallInfinity.instance.inCup)
                                    {
                                        if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                        {
                                            // The cup drops 10 world units below its current Y
                                            // over 0.7 s and tips to -90 degrees, the angle used
                                            // at the right edge. Falls at the left edge tip to
                                            // +90.
                                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                            LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                            // With an extra life left, a sound plays and
                                            // GlassBallInfinity.fallRevive takes over. Stop stays
                                            // false, so this loop keeps issuing moves meanwhile.
                                            if (GlassBallInfinity.extraLife > 0)
                                            {
                                                Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                                StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                            }
                                            else
                                            {
                                                // No lives left: Stop halts the loop,
                                                // GameOverAniEndless saves and restarts, then
                                                // GameOver is set and the retry button is shown.
                                                // GameOver becomes true only after the restart call
                                                // has returned.
                                                Stop = true;
                                                GameOverAniEndless();
                                                GameScene.GameOver = true;
                                                GameScene.instance.RetryButton.SetActive(true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (GlassBall.instance.inCup)
                                    {
                                        if (GlassBall.instance.TheCup == this.gameObject)
                                        {
                                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                            LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                            // Level mode has no extra lives. Stop is set at once
                                            // and the 0.3 s wait lets the fall play before the
                                            // restart. GameOver stays false during that wait and
                                            // is set only after GameOverAniLevel returns.
                                            Stop = true;
                                            yield return new WaitForSeconds(0.3f);
                                            GameOverAniLevel();
                                            GameScene.GameOver = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The cup takes the leftward lean before the loop's first leg; that leg
                    // applies the same rotation again.
                    if (ifTilt)
                    {
                        LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);
                        yield return waitForSeconds_0_05;
                        ifTiltLeft = true;
                    }

                    // Each pass moves left and checks the left edge, then moves right and checks
                    // the right edge. The loop has no break, so the code after it runs only when
                    // toRight is false.
                    while (true)
                    {
                        // 横版玩法，通关
                        if (Stop)
                        {
                            // StopCoroutine is called from inside the coroutine itself. The !Stop
                            // guard below keeps this step from starting another move, and the
                            // coroutine does not resume after its next yield.
                            StopCoroutine("CupMove");
                        }

                        if (!Stop)
                        {
                            // The cup now starts from an edge, so every leg uses the whole trip
                            // time plus the rubber-band extra.
                            LeanTween.moveX(this.gameObject, -cupMoveTargetX, Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                            if (ifTilt)
                            {
                                LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);          // 0.1s
                                yield return waitForSeconds_0_05;
                                ifTiltLeft = true;
                            }
                        }

                        // 等待玩家移动完一次
                        yield return waitForSeconds_OneMove;


                        // 落死出局
                        if (fallable)
                        {
                            // First arrival at the left edge only starts the left floor's
                            // collapse.
                            if (!ifLeftFalled)
                            {
                                ifLeftFalled = true;
                                StartCoroutine(Floor.GetComponent<Floor>().leftFloorFall());
                            }
                            else
                            {
                                if (fallable && !GameScene.GameOver)
                                {
                                    if (!GameScene.isInLevelMode)
                                    {
                                        if (GlassBallInfinity.instance.inCup)
                                        {
                                            if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                            {
                                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                                // At the left edge the cup tips to +90 degrees, the
                                                // opposite way from the right-edge fall.
                                                LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                                if (GlassBallInfinity.extraLife > 0)
                                                {
                                                    Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                                    StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                                }
                                                else
                                                {
                                                    Stop = true;
                                                    GameOverAniEndless();
                                                    GameScene.GameOver = true;
                                                    GameScene.instance.RetryButton.SetActive(true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (GlassBall.instance.inCup)
                                        {
                                            if (GlassBall.instance.TheCup == this.gameObject)
                                            {
                                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                                LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                                Stop = true;
                                                yield return new WaitForSeconds(0.3f);
                                                GameOverAniLevel();
                                                GameScene.GameOver = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Cleared after the left-edge check, whether or not the cup fell there.
                        keepCombo = false;

                        // 横版玩法，通关
                        if (Stop)
                        {
                            StopCoroutine("CupMove");
                        }

                        if (!Stop)
                        {
                            // Return leg to the right edge. The check after it has no
                            // first-arrival step, because that step was handled after the partial
                            // first trip.
                            LeanTween.moveX(this.gameObject, cupMoveTargetX, Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                            if (ifTilt)
                            {
                                LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);
                                yield return waitForSeconds_0_05;
                                ifTiltLeft = false;
                            }
                        }


                        // 等待玩家移动完一次
                        yield return waitForSeconds_OneMove;

                        // 落死出局
                        if (fallable && !GameScene.GameOver)
                        {
                            // Every return to the starting side with the ball in this cup is fatal
                            // or costs a life, with the same endless and level handling as the
                            // other checks.
                            if (!GameScene.isInLevelMode)
                            {
                                if (GlassBallInfinity.instance.inCup)
                                {
                                    if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                        if (GlassBallInfinity.extraLife > 0)
                                        {
                                            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                            StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                        }
                                        else
                                        {
                                            Stop = true;
                                            GameOverAniEndless();
                                            GameScene.GameOver = true;
                                            GameScene.instance.RetryButton.SetActive(true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (GlassBall.instance.inCup)
                                {
                                    if (GlassBall.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                        Stop = true;
                                        yield return new WaitForSeconds(0.3f);
                                        GameOverAniLevel();
                                        GameScene.GameOver = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // 从往左移动
                LeanTween.moveX(this.gameObject, -cupMoveTargetX, (Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime) //橡皮筋拉伸时间
                                                                  * (transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2)
                                                                  / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x))
                                                                 .setEase(LeanTweenType.easeInOutSine);
                // Runs only when toRight is false. The share of the span is (localX +
                // span/2)/span, the distance still to cover to the left end. Example: span 1078
                // and localX 270 give 809/1078 ≈ 0.75 of the full trip time.
                yield return new WaitForSeconds((Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime) 
                                                * (transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2)
                                                / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x));

                // 落死出局
                if (fallable)
                {
                    // First arrival at the left edge on the leftward path only starts the left
                    // floor's collapse.
                    if (!ifLeftFalled)
                    {
                        ifLeftFalled = true;
                        StartCoroutine(Floor.GetComponent<Floor>().leftFloorFall());
                    }
                    else
                    {
                        if (fallable && !GameScene.GameOver)
                        {
                            if (!GameScene.isInLevelMode)
                            {
                                if (GlassBallInfinity.instance.inCup)
                                {
                                    if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                        if (GlassBallInfinity.extraLife > 0)
                                        {
                                            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                            StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                        }
                                        else
                                        {
                                            Stop = true;
                                            GameOverAniEndless();
                                            GameScene.GameOver = true;
                                            GameScene.instance.RetryButton.SetActive(true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (GlassBall.instance.inCup)
                                {
                                    if (GlassBall.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                        Stop = true;
                                        yield return new WaitForSeconds(0.3f);
                                        GameOverAniLevel();
                                        GameScene.GameOver = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // The rightward lean is applied before the loop's first leg, which moves right.
                if (ifTilt)
                {
                    LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);
                    yield return waitForSeconds_0_05;
                    ifTiltLeft = false;
                }

                // Mirror of the rightward-start loop. The right leg and its first-arrival check
                // come first; the check after the left leg always goes straight to the fatal case.
                while (true)
                {
                    // 横版玩法，通关
                    if (Stop)
                    {
                        StopCoroutine("CupMove");
                    }

                    if (!Stop)
                    {
                        LeanTween.moveX(this.gameObject, cupMoveTargetX, Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                        if (ifTilt)
                        {
                            LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);          // 0.1s
                            yield return waitForSeconds_0_05;
                            ifTiltLeft = false;
                        }
                    }

                    // 等待玩家移动完一次
                    yield return waitForSeconds_OneMove;

                    // 落死出局
                    if (fallable)
                    {
                        // First arrival at the right edge, here reached on the loop's first leg,
                        // only starts the right floor's collapse.
                        if (!ifRightFalled)
                        {
                            ifRightFalled = true;
                            StartCoroutine(Floor.GetComponent<Floor>().rightFloorFall());
                        }
                        else
                        {
                            if (fallable && !GameScene.GameOver)
                            {
                                if (!GameScene.isInLevelMode)
                                {
                                    if (GlassBallInfinity.instance.inCup)
                                    {
                                        if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                        {
                                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                            LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                            if (GlassBallInfinity.extraLife > 0)
                                            {
                                                Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                                StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                            }
                                            else
                                            {
                                                Stop = true;
                                                GameOverAniEndless();
                                                GameScene.GameOver = true;
                                                GameScene.instance.RetryButton.SetActive(true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (GlassBall.instance.inCup)
                                    {
                                        if (GlassBall.instance.TheCup == this.gameObject)
                                        {
                                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                            LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                            Stop = true;
                                            yield return new WaitForSeconds(0.3f);
                                            GameOverAniLevel();
                                            GameScene.GameOver = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Here the flag is cleared after the right-edge check, which ends the first
                    // leg of each pass on this path.
                    keepCombo = false;

                    // 横版玩法，通关
                    if (Stop)
                    {
                        StopCoroutine("CupMove");
                    }

                    if (!Stop)
                    {
                        LeanTween.moveX(this.gameObject, -cupMoveTargetX, Tuner.PlayerCupFastTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                        if (ifTilt)
                        {
                            LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);
                            yield return waitForSeconds_0_05;
                            ifTiltLeft = true;
                        }
                    }

                    // 等待玩家移动完一次
                    yield return waitForSeconds_OneMove;


                    // 落死出局
                    if (fallable && !GameScene.GameOver)
                    {
                        // The left side already collapsed after the partial first trip, so each
                        // left arrival goes straight to the fatal handling.
                        if (!GameScene.isInLevelMode)
                        {
                            if (GlassBallInfinity.instance.inCup)
                            {
                                if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                    if (GlassBallInfinity.extraLife > 0)
                                    {
                                        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                        StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                    }
                                    else
                                    {
                                        Stop = true;
                                        GameOverAniEndless();
                                        GameScene.GameOver = true;
                                        GameScene.instance.RetryButton.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (GlassBall.instance.inCup)
                            {
                                if (GlassBall.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                    Stop = true;
                                    yield return new WaitForSeconds(0.3f);
                                    GameOverAniLevel();
                                    GameScene.GameOver = true;
                                }
                            }
                        }
                    }
                }
        }
        #endregion



        #region normal moving, permanent speed
        // 从往右移动
        if (toRight)
        {
            // Same structure as the fast path, but with Tuner.PlayerCupTime as the base trip time.
            // The share of the span to the right edge is computed the same way.
            LeanTween.moveX(this.gameObject, cupMoveTargetX, (Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime) // 橡皮筋拉伸
                                                             * (-transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2)
                                                             / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x))
                                            .setEase(LeanTweenType.easeInOutSine);
            // Waits for the partial trip to finish, using the same expression as the tween so the
            // two durations match.
            yield return new WaitForSeconds((Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime) * (-transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2) / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x));

            // 落死出局
            if(fallable)
            {
                if (!ifRightFalled)
                {
                    ifRightFalled = true;
                    StartCoroutine(Floor.GetComponent<Floor>().rightFloorFall());
                }
                else
                {
                    if (fallable && !GameScene.GameOver)
                    {
                        if (!GameScene.isInLevelMode)
                        {
                            if (GlassBallInfinity.instance.inCup)
                            {
                                if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                    if (GlassBallInfinity.extraLife > 0)
                                    {
                                        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                        StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                    }
                                    else
                                    {
                                        Stop = true;
                                        GameOverAniEndless();
                                        GameScene.GameOver = true;
                                        GameScene.instance.RetryButton.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (GlassBall.instance.inCup)
                            {
                                if (GlassBall.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                    Stop = true;
                                    yield return new WaitForSeconds(0.3f);
                                    GameOverAniLevel();
                                    GameScene.GameOver = true;
                                }
                            }
                        }
                    }
                }
            }

            // The leftward lean is applied before the loop's first, leftward leg.
            if (ifTilt)
            {
                LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);
                yield return waitForSeconds_0_05;
                ifTiltLeft = true;
            }

            // Normal-speed shuttle for the rightward start: a left leg with its first-arrival
            // check, then a right leg whose check is always the fatal one. The loop never exits.
            while (true)
            {
                // 横版玩法，通关
                if (Stop)
                {
                    StopCoroutine("CupMove");
                }

                if (!Stop)
                {
                    LeanTween.moveX(this.gameObject, -cupMoveTargetX, Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                    if (ifTilt)
                    {
                        // With ifTilt, the 0.05 s tilt wait comes before the full-length wait. The
                        // cup therefore rests at each edge for 0.05 s before the next leg starts.
                        LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);          // 0.1s
                        yield return waitForSeconds_0_05;
                        ifTiltLeft = true;
                    }
                }

                // A new wait is built every leg from the current shared extra time, so it tracks
                // the tween duration read just above.
                yield return new WaitForSeconds(Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime);


                // 落死出局
                if (fallable)
                {
                    if (!ifLeftFalled)
                    {
                        ifLeftFalled = true;
                        StartCoroutine(Floor.GetComponent<Floor>().leftFloorFall());
                    }
                    else
                    {
                        if (fallable && !GameScene.GameOver)
                        {
                            if (!GameScene.isInLevelMode)
                            {
                                if (GlassBallInfinity.instance.inCup)
                                {
                                    if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                        if (GlassBallInfinity.extraLife > 0)
                                        {
                                            Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                            StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                        }
                                        else
                                        {
                                            Stop = true;
                                            GameOverAniEndless();
                                            GameScene.GameOver = true;
                                            GameScene.instance.RetryButton.SetActive(true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (GlassBall.instance.inCup)
                                {
                                    if (GlassBall.instance.TheCup == this.gameObject)
                                    {
                                        LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                        LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                        Stop = true;
                                        yield return new WaitForSeconds(0.3f);
                                        GameOverAniLevel();
                                        GameScene.GameOver = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Cleared after the left-edge check, which ends the first leg of each pass.
                keepCombo = false;

                // 横版玩法，通关
                if (Stop)
                {
                    StopCoroutine("CupMove");
                }

                if (!Stop)
                {
                    // Return leg to the right edge; the right side was handled after the partial
                    // first trip, so the check after this leg has no first-arrival step.
                    LeanTween.moveX(this.gameObject, cupMoveTargetX, Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                    if (ifTilt)
                    {
                        LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);
                        yield return waitForSeconds_0_05;
                        ifTiltLeft = false;
                    }
                }

                yield return new WaitForSeconds(Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime);


                // 落死出局
                if (fallable && !GameScene.GameOver)
                {
                    // Endless mode may revive through fallRevive when extraLife is positive.
                    // Otherwise it stops, saves, restarts and shows the retry button.
                    if (!GameScene.isInLevelMode)
                    {
                        if (GlassBallInfinity.instance.inCup)
                        {
                            if (GlassBallInfinity.instance.TheCup == this.gameObject)
                            {
                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                if (GlassBallInfinity.extraLife > 0)
                                {
                                    Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                    StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                }
                                else
                                {
                                    Stop = true;
                                    GameOverAniEndless();
                                    GameScene.GameOver = true;
                                    GameScene.instance.RetryButton.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (GlassBall.instance.inCup)
                        {
                            if (GlassBall.instance.TheCup == this.gameObject)
                            {
                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                // Stop is set before the 0.3 s wait, so this loop issues no
                                // further legs while the fall plays.
                                Stop = true;
                                yield return new WaitForSeconds(0.3f);
                                GameOverAniLevel();
                                GameScene.GameOver = true;
                            }
                        }
                    }
                }
            }
        }

        // 从往左移动
        LeanTween.moveX(this.gameObject, -cupMoveTargetX, (Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime) //橡皮筋拉伸时间
                                                          * (transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2)
                                                          / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x))
                                        .setEase(LeanTweenType.easeInOutSine);
        // Leftward partial trip at normal speed, reached only when toRight is false. Example: span
        // 1078 and localX -270 give 269/1078 ≈ 0.25 of the full trip time.
        yield return new WaitForSeconds((Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime) * (transform.localPosition.x + (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x) / 2) / (Screen.width / (Screen.height / 2272f) - GetComponent<RectTransform>().sizeDelta.x));


        // 落死出局
        if (fallable)
        {
            // First arrival at the left edge only starts the left floor's collapse.
            if (!ifLeftFalled)
            {
                ifLeftFalled = true;
                StartCoroutine(Floor.GetComponent<Floor>().leftFloorFall());
            }
            else
            {
                if (fallable && !GameScene.GameOver)
                {
                    if (!GameScene.isInLevelMode)
                    {
                        if (GlassBallInfinity.instance.inCup)
                        {
                            if (GlassBallInfinity.instance.TheCup == this.gameObject)
                            {
                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                if (GlassBallInfinity.extraLife > 0)
                                {
                                    Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                    StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                }
                                else
                                {
                                    Stop = true;
                                    GameOverAniEndless();
                                    GameScene.GameOver = true;
                                    GameScene.instance.RetryButton.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (GlassBall.instance.inCup)
                        {
                            if (GlassBall.instance.TheCup == this.gameObject)
                            {
                                LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                Stop = true;
                                yield return new WaitForSeconds(0.3f);
                                GameOverAniLevel();
                                GameScene.GameOver = true;
                            }
                        }
                    }
                }
            }
        }

        // The rightward lean is applied before the loop's first, rightward leg.
        if (ifTilt)
        {
            LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);
            yield return waitForSeconds_0_05;
            ifTiltLeft = false;
        }

        // Normal-speed shuttle for the leftward start: a right leg first, then a left leg whose
        // check is always the fatal one. The loop never exits.
        while (true)
        {
            // 横版玩法，通关
            if (Stop)
            {
                StopCoroutine("CupMove");
            }

            if (!Stop)
            {
                LeanTween.moveX(this.gameObject, cupMoveTargetX, Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                if (ifTilt)
                {
                    LeanTween.rotateZ(this.gameObject, -Tuner.tileAngle, 0.1f);          // 0.1s
                    yield return waitForSeconds_0_05;
                    ifTiltLeft = false;
                }
            }

            // A fresh wait each leg, matching the rightward tween including the current
            // rubber-band extra.
            yield return new WaitForSeconds(Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime);


            // 落死出局
            if (fallable)
            {
                if (!ifRightFalled)
                {
                    ifRightFalled = true;
                    StartCoroutine(Floor.GetComponent<Floor>().rightFloorFall());
                }
                else
                {
                    if (fallable && !GameScene.GameOver)
                    {
                        if (!GameScene.isInLevelMode)
                        {
                            if (GlassBallInfinity.instance.inCup)
                            {
                                if (GlassBallInfinity.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                                    if (GlassBallInfinity.extraLife > 0)
                                    {
                                        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                        StartCoroutine(GlassBallInfinity.instance.fallRevive());
                                    }
                                    else
                                    {
                                        Stop = true;
                                        GameOverAniEndless();
                                        GameScene.GameOver = true;
                                        GameScene.instance.RetryButton.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (GlassBall.instance.inCup)
                            {
                                if (GlassBall.instance.TheCup == this.gameObject)
                                {
                                    LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                                    LeanTween.rotateZ(gameObject, -90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                                    Stop = true;
                                    yield return new WaitForSeconds(0.3f);
                                    GameOverAniLevel();
                                    GameScene.GameOver = true;
                                }
                            }
                        }
                    }
                }
            }

            // Cleared after the right-edge check, the end of the first leg in each pass.
            keepCombo = false;

            // 横版玩法，通关
            if (Stop)
            {
                StopCoroutine("CupMove");
            }

            if (!Stop)
            {
                LeanTween.moveX(this.gameObject, -cupMoveTargetX, Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime).setEase(LeanTweenType.easeInOutSine);
                if (ifTilt)
                {
                    LeanTween.rotateZ(this.gameObject, Tuner.tileAngle, 0.1f);
                    yield return waitForSeconds_0_05;
                    ifTiltLeft = true;
                }
            }

            // Waits for the leftward leg; with ifTilt the 0.05 s tilt wait has already run, giving
            // a short rest at the edge.
            yield return new WaitForSeconds(Tuner.PlayerCupTime + GameScene.rubberBandingExtraTime);



            // 落死出局
            if (fallable && !GameScene.GameOver)
            {
                // The left side collapsed after the partial first trip, so arriving here with the
                // ball in this cup is always fatal or costs a life.
                if (!GameScene.isInLevelMode)
                {
                    if (GlassBallInfinity.instance.inCup)
                    {
                        if (GlassBallInfinity.instance.TheCup == this.gameObject)
                        {
                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                            LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);

                            if (GlassBallInfinity.extraLife > 0)
                            {
                                Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.TouchFloor);
                                StartCoroutine(GlassBallInfinity.instance.fallRevive());
                            }
                            else
                            {
                                Stop = true;
                                GameOverAniEndless();
                                GameScene.GameOver = true;
                                GameScene.instance.RetryButton.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    if (GlassBall.instance.inCup)
                    {
                        if (GlassBall.instance.TheCup == this.gameObject)
                        {
                            LeanTween.moveY(gameObject, transform.position.y - 10f, 0.7f).setEase(LeanTweenType.easeInSine);
                            LeanTween.rotateZ(gameObject, 90f, 0.7f).setEase(LeanTweenType.easeOutSine);
                            Stop = true;
                            yield return new WaitForSeconds(0.3f);
                            GameOverAniLevel();
                            GameScene.GameOver = true;
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Saves the endless result, recomputes the rubber-band extra time and restarts the endless
    /// level. It does not change GameScene.attempNumber, unlike the level version.
    /// </summary>
    private void GameOverAniEndless()
    {
        // The comparison is strict: a score equal to the stored best is not a new record and is
        // saved with the false flag. The combo, rocket and balloon counts are saved in both cases.
        if (GlassBallInfinity.gamePoint > TechMgr.Datastore.GameDb.endlessHighestScore)
        {
            TechMgr.Datastore.GameDb.endlessHighestScore = GlassBallInfinity.gamePoint;
            GameScene.instance.saveEndlessData(true, GlassBallInfinity.instance.howManyCombo, GlassBallInfinity.instance.rocketCount, GlassBallInfinity.instance.balloonCount);
        }
        else
        {
            GameScene.instance.saveEndlessData(false, GlassBallInfinity.instance.howManyCombo, GlassBallInfinity.instance.rocketCount, GlassBallInfinity.instance.balloonCount);
        }

        // retry extra time based on rubberBanding
        if (Tuner.rubberBandingType != 0)
        {
            // The extra time grows linearly with the attempt count until Tuner.rubberBandingMaxTry
            // for the current type, then stays at the maximum. Example: a maximum of 0.6 s and 5
            // tries give 0.6 × 2 / 5 = 0.24 s on attempt 2, and 0.6 s from attempt 5 on. Type 0
            // leaves the extra time as it was. A larger extra lengthens every trip, so the cup
            // moves more slowly.
            if (GameScene.attempNumber < Tuner.rubberBandingMaxTry[Tuner.rubberBandingType])
            {
                GameScene.rubberBandingExtraTime = Tuner.rubberBandingExtraTimeMax[Tuner.rubberBandingType] * GameScene.attempNumber / Tuner.rubberBandingMaxTry[Tuner.rubberBandingType];
            }
            else
            {
                GameScene.rubberBandingExtraTime = Tuner.rubberBandingExtraTimeMax[Tuner.rubberBandingType];
            }
        }

        // The new extra time is assigned before the restart, so the restarted level's trips use
        // it.
        CreateLevelInfinity.instance.RestartLevel();
    }

    /// <summary>
    /// Records the loss and the retry and increments the attempt counter before using it. The label
    /// and the extra time below therefore already count the failure that just happened.
    /// </summary>
    private void GameOverAniLevel()
    {
        GameScene.instance.saveLoseData();
        GameScene.instance.saveRetryData(false);
        GameScene.attempNumber++;
        // TopTryText must carry a Text component; its label is rewritten with the new attempt
        // count.
        GameScene.instance.TopTryText.transform.GetComponent<Text>().text = string.Format("尝试 : {0}", GameScene.attempNumber);

        // retry extra time based on rubberBanding
        if (Tuner.rubberBandingType != 0)
        {
            // Same linear ramp as endless mode, applied to the count that was just incremented.
            // Example: a maximum of 0.6 s over 5 tries, with the count going from 1 to 2, gives
            // 0.24 s.
            if (GameScene.attempNumber < Tuner.rubberBandingMaxTry[Tuner.rubberBandingType])
            {
                GameScene.rubberBandingExtraTime = Tuner.rubberBandingExtraTimeMax[Tuner.rubberBandingType] * GameScene.attempNumber / Tuner.rubberBandingMaxTry[Tuner.rubberBandingType];
            }
            else
            {
                GameScene.rubberBandingExtraTime = Tuner.rubberBandingExtraTimeMax[Tuner.rubberBandingType];
            }
        }

        // Level mode restarts through CreateLevel, not CreateLevelInfinity.
        CreateLevel.instance.RestartLevel();
    }

    /// <summary>
    /// After fading both strips in over 0.3 s, it loops forever, moving them left in legs of
    /// colorFlowTime each. Each strip goes 760 → 0 → -760 and then snaps back to 760, the two
    /// offset by one leg. Trace: strip 0 goes to -760 while strip 1 goes to 0; strip 0 snaps to 760
    /// and slides to 0 while strip 1 goes to -760; strip 1 then snaps to 760. Nothing in this class
    /// stops the loop.
    /// </summary>
    public IEnumerator RainbowAni()
    {
        // Waits for the end of the frame before the first alpha tweens are started.
        yield return new WaitForEndOfFrame();
        LeanTween.alpha(ComboObj[0].GetComponent<RectTransform>(), 1f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(ComboObj[1].GetComponent<RectTransform>(), 1f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        // The first leg of each pass runs outside the try blocks, so an exception there ends the
        // coroutine.
        while (true)
        {
            LeanTween.moveLocalX(ComboObj[0], -760f, colorFlowTime);
            LeanTween.moveLocalX(ComboObj[1], 0f, colorFlowTime);
            yield return new WaitForSeconds(colorFlowTime);
            // An exception while snapping strip 0 or starting the second leg is printed, and the
            // loop still waits and goes on.
            try
            {
                // Strip 0 has just finished at -760; it jumps to 760 and slides back to 0 while
                // strip 1 leaves 0 for -760.
                ComboObj[0].transform.localPosition = new Vector3(760f, ComboObj[0].transform.localPosition.y, ComboObj[0].transform.localPosition.z);
                LeanTween.moveLocalX(ComboObj[0], 0f, colorFlowTime);
                LeanTween.moveLocalX(ComboObj[1], -760f, colorFlowTime);
            }
            catch (System.Exception e)
            {
                print(e);
            }

            yield return new WaitForSeconds(colorFlowTime);
            try
            {
                // Strip 1 has finished at -760 and jumps to 760, ready to slide to 0 in the next
                // pass's first leg.
                ComboObj[1].transform.localPosition = new Vector3(760f, ComboObj[1].transform.localPosition.y, ComboObj[1].transform.localPosition.z);
            }
            catch (System.Exception e)
            {
                print(e);
            }
        }
    }
}
