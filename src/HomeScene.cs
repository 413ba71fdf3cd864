/*
 * Runs the home screen's intro and its exit to the game scene. When the view is enabled for the
 * first time (the `preGame` flag is set), it clears that flag, builds the analytics list, draws a
 * random AB test group and writes fixed tuning values. On every enable it then registers the
 * static instance and starts `StartAni`. `StartAni` starts the endless colour scroll and the
 * tap-text pulse, which runs until something sets the static `Stop` flag. `Beer` must be started
 * as a coroutine by the caller; it ends by loading `GameScene`.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HomeScene : BaseScene
{
    public static HomeScene instance;

    public GameObject[] ColorObj;
    public GameObject TapText;
    public GameObject TitleText;
    public GameObject World;
    public GameObject[] Liqueur;
    public GameObject[] Item;
    public static bool Stop;

    private float colorFlowTime = 3.0f;
    protected override void OnViewEnable()
    {
        // Clearing `preGame` inside this block means a later re-enable of the view skips it.
        if (TechMgr.Datastore.GameDb.preGame)
        {
            TechMgr.Datastore.GameDb.preGame = false;

            TechMgr.Datastore.GameDb.BuildAnalyticsList();

            // new ABTest
            switch (Random.Range(0, 12))
            {
                // 균형형 2/12
                case 0:
                case 1:
                    // `Random.Range` with int bounds excludes 12, so rolls 0 to 11 split 2/3/4/3
                    // among types 0 to 3. For example, a roll of 7 gives type 2.
                    TechMgr.Datastore.GameDb.ABTestType = 0;
                    break;

                // 균형잡힌 일반형 3/12
                case 2:
                case 3:
                case 4:
                    TechMgr.Datastore.GameDb.ABTestType = 1;
                    break;

                // 일반형 4/12
                case 5:
                case 6:
                case 7:
                case 8:
                    TechMgr.Datastore.GameDb.ABTestType = 2;
                    break;

                // 중립 3/12
                case 9:
                case 10:
                case 11:
                    TechMgr.Datastore.GameDb.ABTestType = 3;
                    break;

                default:
                    break;
            }

            // These values are constant, unlike `ABTestType`, so every new session gets the same
            // ones.
            Tuner.rubberBandingType = 3;

            TechMgr.Datastore.GameDb.endlessABTestType1 = 2;
            TechMgr.Datastore.GameDb.endlessABTestType2 = 1;
        }

        // Set on every enable, after the first-entry block, so other classes can reach the scene
        // through `HomeScene.instance`.
        instance = this;
        StartCoroutine(StartAni());
    }

    protected override void OnViewDisable()
    {
       
    }

    IEnumerator StartAni()
    {
        yield return new WaitForEndOfFrame();

        StartCoroutine(ColorRotate());
        yield return new WaitForSeconds(0.2f);

        LeanTween.moveX(World, 0, 0.4f).setEase(LeanTweenType.easeOutBack);
        // Drops the title 9.5 units below its current world y, with an overshoot.
        LeanTween.moveY(TitleText, TitleText.transform.position.y - 9.5f, 0.6f).setEase(LeanTweenType.easeOutBack);

        StartCoroutine(TapTextAni());
    }

    IEnumerator ColorRotate()
    {
        yield return new WaitForEndOfFrame();

        // `ColorObj` needs at least two elements. Each half-cycle, one piece scrolls to -3055
        // while the other reaches 0. The piece that left is then snapped to +3055 so it can scroll
        // back in. A full loop takes 2 × 3 = 6 s and never ends on its own.
        while (true)
        {
            LeanTween.moveLocalX(ColorObj[0], -3055, colorFlowTime);
            LeanTween.moveLocalX(ColorObj[1], 0, colorFlowTime);

            yield return new WaitForSeconds(colorFlowTime);

            ColorObj[0].transform.localPosition = new Vector3(3055, ColorObj[0].transform.localPosition.y, ColorObj[0].transform.localPosition.z);

            LeanTween.moveLocalX(ColorObj[0], 0, colorFlowTime);
            LeanTween.moveLocalX(ColorObj[1], -3055, colorFlowTime);

            yield return new WaitForSeconds(colorFlowTime);

            ColorObj[1].transform.localPosition = new Vector3(3055, ColorObj[1].transform.localPosition.y, ColorObj[1].transform.localPosition.z);

        }
    }

    IEnumerator TapTextAni()
    {
        // Resetting `Stop` here keeps a leftover true value from skipping the pulse.
        Stop = false;

        yield return new WaitForSeconds(1.5f);

        LeanTween.textAlpha(TapText.transform.GetComponent<RectTransform>(), 0.5f, 0.5f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(0.5f);

        // `Stop` is checked only between one-second cycles, so the pulse can continue up to 1 s
        // after it is set.
        while(!Stop)
        {
            LeanTween.scale(TapText, new Vector3(1.1f, 1.1f, 1.1f), 0.5f).setEase(LeanTweenType.easeInOutSine);
            LeanTween.textAlpha(TapText.transform.GetComponent<RectTransform>(), 0.7f, 0.5f).setEase(LeanTweenType.easeInOutSine);
            yield return new WaitForSeconds(0.5f);

            LeanTween.scale(TapText, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
            LeanTween.textAlpha(TapText.transform.GetComponent<RectTransform>(), 0.5f, 0.5f).setEase(LeanTweenType.easeInOutSine);
            yield return new WaitForSeconds(0.5f);
        }

        // Fades the text out once the pulse loop exits.
        LeanTween.textAlpha(TapText.transform.GetComponent<RectTransform>(), 0f, 0.2f).setEase(LeanTweenType.easeInOutSine);
    }

    public IEnumerator Beer()
    {
        yield return new WaitForEndOfFrame();

        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);

        LeanTween.alpha(HomeBall.instance.transform.GetComponent<RectTransform>(), 0f, 0.2f);

        // Tweens a plain value from 0 to 1 over 0.75 s and writes it to both `Liqueur` fill
        // amounts. The array must hold at least two images.
        LeanTween.value(gameObject, (float fill) =>
        {
            Liqueur[0].transform.GetComponent<Image>().fillAmount = fill;
            Liqueur[1].transform.GetComponent<Image>().fillAmount = fill;
        }, 0f, 1f, 0.75f).setEase(LeanTweenType.easeOutSine);

        // Waiting 0.6 s lets the first item start popping before the 0.75 s fill finishes.
        yield return new WaitForSeconds(0.6f);


        LeanTween.scale(Item[0], Vector3.one, 0.75f).setEase(LeanTweenType.easeOutElastic);

        // The second item starts halfway through the first item's 0.75 s tween.
        yield return new WaitForSeconds(0.375f);

        LeanTween.scale(Item[1], Vector3.one, 0.4f).setEase(LeanTweenType.easeOutCubic);

        yield return new WaitForSeconds(0.5f);

        LeanTween.moveX(World, -25, 0.5f).setEase(LeanTweenType.easeInBack);
        LeanTween.moveX(TitleText, -25, 0.5f).setEase(LeanTweenType.easeInBack);

       // Matches the 0.5 s slide, so the scene change comes after it.
       yield return new WaitForSeconds(0.5f);

        yield return new WaitForEndOfFrame();
        Singleton<GameMgr>.Instance.Scenes.GoToScene<GameScene>();
    }
}
