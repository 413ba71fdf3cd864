/*
 * Plays the level-clear animation on a cocktail result screen. StartAni switches on every Item
 * object and reads the current level's entry in Tuner.instance.LevelList. Boss levels run one of
 * nine cocktail coroutines chosen by CocktailType; every other level runs NormalAni. Each cocktail
 * coroutine records the cocktail in GameDb.LiqueurOpen, fades in the cup, plays the pass sound,
 * hides the glass ball, fills the liqueur images, animates the garnishes with LeanTween and shows
 * LiqueurText. After a fixed total wait, every coroutine calls CreateLevel.instance.createLevel,
 * whether or not its tweens have finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inspector-assigned fields must be laid out to match the CocktailType in use, because each
/// coroutine indexes Item and Liqueur with hard-coded positions.
/// </summary>
public class TopAni : MonoBehaviour {

    /// <summary>
    /// Picks the boss-level coroutine in StartAni (0 through 8) and is the index written in
    /// GameDb.LiqueurOpen. On a boss level, a value outside 0 through 8 starts no coroutine, so
    /// createLevel is never reached from here.
    /// </summary>
    public int CocktailType;
    /// <summary>
    /// CupImage is colour-tweened to white by every path, and PinkLady also squashes its scale.
    /// LiqueurText is scaled to Vector3.one near the end of each cocktail coroutine.
    /// </summary>
    public GameObject CupImage, LiqueurText;
    /// <summary>
    /// Liqueur[0] and Liqueur[1] are filled together by most coroutines, while B52Stratofortress
    /// uses only Liqueur[0]. Item needs at least as many entries as the highest index used: 3 for
    /// Martini, 4 for TequilaSunrise, 5 for BlueHawaii, DeepseaBomb and BloodyMary, and 7 for
    /// MaiTai.
    /// </summary>
    public GameObject[] Liqueur, Item;

    /// <summary>
    /// Entry point of the animation. It activates the garnishes first, so that the tweens started
    /// later act on active objects.
    /// </summary>
    public void StartAni()
    {
        // Every Item is activated on both the boss and the normal path, even though NormalAni
        // never tweens them.
        foreach (GameObject item in Item)
        {
            item.SetActive(true);
        }
        // The current level's boss flag comes from Tuner.instance.LevelList, indexed by the saved
        // GameDb.GameLevel.
        if (Tuner.instance.LevelList[TechMgr.Datastore.GameDb.GameLevel].isBoss)
        {
            // Each case only starts a coroutine. StartAni returns at once and the animation runs
            // over the following frames.
            switch (CocktailType)
            {
                case 0:
                    StartCoroutine(TequilaSunrise());
                    break;
                case 1:
                    StartCoroutine(Martini());
                    break;
                case 2:
                    StartCoroutine(BlueHawaii());
                    break;
                case 3:
                    StartCoroutine(PinkLady());
                    break;
                case 4:
                    StartCoroutine(DeepseaBomb());
                    break;
                case 5:
                    StartCoroutine(B52Stratofortress());
                    break;
                case 6:
                    StartCoroutine(BloodyMary());
                    break;
                case 7:
                    StartCoroutine(KingValle());
                    break;
                case 8:
                    StartCoroutine(MaiTai());
                    break;
            }
        }
        else
        {
            // Non-boss levels get the short generic animation, and no cocktail is recorded in
            // LiqueurOpen.
            StartCoroutine(NormalAni());
        }
    }


    /// <summary>
    /// Shortest path: the cup fades in, the pass sound plays and GJText pops in. The next level is
    /// created after about 1 s.
    /// </summary>
    IEnumerator NormalAni() // 通過動畫
    {
        yield return new WaitForEndOfFrame();
        // The cup's colour is tweened to white over 0.5 s. The same step opens every coroutine in
        // this class.
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        GlassBall.instance.GJText.SetActive(true);
        // The 0.7 s elastic scale tween to Vector3.one is still settling when the 1 s wait below
        // ends.
        LeanTween.scale(GlassBall.instance.GJText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 綠十字字樣Scale
        yield return new WaitForSeconds(1f);
        // Hands control to CreateLevel once the animation time has passed. Nothing in this class
        // waits for the tweens to complete.
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] through Item[3] and both Liqueur images. The waits add up to 3.2 s after the
    /// first frame: 0.5 + 0.5 + 0.1 + 0.2 + 0.1 + 1.8.
    /// </summary>
    IEnumerator TequilaSunrise()
    {
        // The flag is set only when it is still 0, so any other stored value is left untouched.
        // This runs synchronously inside StartAni's StartCoroutine call, before the first yield,
        // and the same guard opens every cocktail coroutine.
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        // Defers the tweens to the end of the frame in which StartAni activated the Item objects.
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        // The lambda sets fillAmount on both Liqueur images on every tween update. The elastic
        // ease can overshoot 0.95, but Image.fillAmount is clamped to the 0 to 1 range. This 3 s
        // tween starts 0.5 s in, so it is still running when createLevel is called at 3.2 s.
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 0.95f, 3f).setEase(LeanTweenType.easeOutElastic); //飲料進入杯子
        LeanTween.alpha(Item[0].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[1].transform.GetComponent<RectTransform>(), 1, 0.3f);
        // The target is computed from the current local Y plus 130 at call time, so the offset is
        // relative to wherever the item sits in the layout.
        LeanTween.moveLocalY(Item[0], Item[0].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.moveLocalY(Item[1], Item[1].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.5f);
        LeanTween.scale(Item[2], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放方塊
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[3], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放方塊
        yield return new WaitForSeconds(0.2f);
        LeanTween.moveLocalY(Item[2], Item[2].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(Item[3], Item[3].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        // At this point 1.4 s have passed since the first frame, so the 1.8 s wait brings the
        // total to 3.2 s.
        yield return new WaitForSeconds(1.8f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] through Item[2]. The waits total 4.0 s: 0.5 + 0.8 + 0.1 + 0.1 + 0.1 + 0.3 +
    /// 0.1 + 2.
    /// </summary>
    IEnumerator Martini()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        // A full fill (0 to 1) over 1 s with a sine ease, so the liquid reaches the brim without
        // overshooting.
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 1f, 1f).setEase(LeanTweenType.easeInOutSine); //飲料進入杯子
        yield return new WaitForSeconds(0.8f);
        LeanTween.scale(Item[0], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[1], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[2], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        // Moves to the absolute local X of 70, not to an offset. The 0.3 s wait that follows
        // matches the tween's duration.
        LeanTween.moveLocalX(Item[2], 70, 0.3f).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(0.3f);
        // Item[0] and Item[1] are made children of Item[2], so the move and rotation applied to
        // Item[2] below carry them along. The reparenting is permanent for these objects.
        Item[0].transform.SetParent(Item[2].transform);
        Item[1].transform.SetParent(Item[2].transform);
        yield return new WaitForSeconds(0.1f);
        // Absolute local Y of 275 in Item[2]'s parent space. The rotateZ on the next line runs at
        // the same time over 1 s.
        LeanTween.moveLocalY(Item[2], 275, 2f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.rotateZ(Item[2], 15, 1f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(2f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] through Item[4]. The waits total 3.0 s: 0.5 + 0.3 + 0.2 + 0.1 + 0.1 + 1.8.
    /// </summary>
    IEnumerator BlueHawaii()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 0.95f, 3f).setEase(LeanTweenType.easeOutElastic); //飲料進入杯子
        LeanTween.alpha(Item[0].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[1].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[2].transform.GetComponent<RectTransform>(), 1, 0.3f);
        // The three items rise by 90 together, in step with the 3 s elastic fill.
        LeanTween.moveLocalY(Item[0], Item[0].transform.localPosition.y + 90, 3f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.moveLocalY(Item[1], Item[1].transform.localPosition.y + 90, 3f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.moveLocalY(Item[2], Item[2].transform.localPosition.y + 90, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.3f);
        LeanTween.scale(Item[3], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放小吊飾
        yield return new WaitForSeconds(0.2f);
        LeanTween.scale(Item[4], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放飾物
        yield return new WaitForSeconds(0.1f);
        // Item[3] drops 200 while Item[4] drops only 20 a little later, which gives the two
        // garnishes different landing depths.
        LeanTween.moveLocalY(Item[3], Item[3].transform.localPosition.y - 200, 2f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(Item[4], Item[4].transform.localPosition.y - 20, 2f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(1.8f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs only Item[0] among the garnishes. The waits total 5.0 s: 0.5 + 0.7 + 0.6 + 0.5 + 0.35
    /// + 0.35 + 2.
    /// </summary>
    IEnumerator PinkLady()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 1f, 1f).setEase(LeanTweenType.easeInOutSine); //飲料進入杯子
        yield return new WaitForSeconds(0.7f);
        LeanTween.scale(Item[0], Vector3.one, 0.6f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.6f);
        // 飲料擠到杯子後, 將杯由: 空->飲料, 櫻桃一起往上移動
        LeanTween.scale(CupImage, new Vector3(1f, 0.8f, 1f), 0.5f).setEase(LeanTweenType.easeOutCirc);
        // Over 0.5 s, the cup and both Liqueur images squash to Y scale 0.8, the liquid moves down
        // to local Y 180 and the cherry (Item[0]) moves to 290, so everything compresses together.
        LeanTween.moveLocalY(Item[0], 290, 0.5f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.moveLocalY(Liqueur[0], 180, 0.5f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.moveLocalY(Liqueur[1], 180, 0.5f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.scale(Liqueur[0], new Vector3(1f, 0.8f, 1f), 0.5f).setEase(LeanTweenType.easeOutCirc);
        LeanTween.scale(Liqueur[1], new Vector3(1f, 0.8f, 1f), 0.5f).setEase(LeanTweenType.easeOutCirc);
        yield return new WaitForSeconds(0.5f);
        // 顯示酒名, 杯子: 飲料->空, 櫻桃一起往下移動
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic);
        // Restores scale 1 and liquid Y 213.5 with an elastic ease over 0.8 s, which makes the
        // rebound wobble. These values undo the squash above.
        LeanTween.scale(CupImage, new Vector3(1f, 1, 1f), 0.8f).setEase(LeanTweenType.easeOutElastic); 
        LeanTween.moveLocalY(Liqueur[0], 213.5f, 0.8f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.moveLocalY(Liqueur[1], 213.5f, 0.8f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(Liqueur[0], Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(Liqueur[1], Vector3.one, 0.8f).setEase(LeanTweenType.easeOutElastic);
        // 櫻桃跳起來
        LeanTween.moveLocalY(Item[0], 600, 0.35f).setEase(LeanTweenType.easeOutSine);
        // X drifts to 72 over 0.7 s, covering both the 0.35 s rise to Y 600 and the 0.35 s fall to
        // 330, so the cherry moves in an arc.
        LeanTween.moveLocalX(Item[0], 72, 0.7f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.35f);
        // 櫻桃落回來
        LeanTween.moveLocalY(Item[0], 330, 0.35f).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(0.35f);
        // 櫻桃向下位移(飲料被擠出來的感覺)
        LeanTween.moveLocalY(Item[0], 310, 0.7f).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(2f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Declared public, unlike the other cocktail coroutines. Needs Item[0] through Item[4]. The
    /// waits total 4.9 s: 0.5 + 0.7 + 0.5 + 0.5 + 0.7 + 0.2 + 1.8.
    /// </summary>
    public IEnumerator DeepseaBomb()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 1f, 1f).setEase(LeanTweenType.easeOutSine); //飲料進入杯子
        yield return new WaitForSeconds(0.7f);
        LeanTween.scale(Item[0], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutSine); // 檸檬片
        yield return new WaitForSeconds(0.5f);
        LeanTween.scale(Item[3], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); // 掛鉤
        yield return new WaitForSeconds(0.5f);
        // Uses moveY on the world position, so the offsets of 2 and 1.2 are world units, not the
        // local offsets used elsewhere.
        LeanTween.moveY(Item[3], Item[3].transform.position.y - 2f, 0.7f).setEase(LeanTweenType.easeInBack); // 杯子放下來
        yield return new WaitForSeconds(0.7f);
        LeanTween.scale(Item[1], Vector3.one, 1f).setEase(LeanTweenType.easeOutElastic); // 吊飾
        // The target is read only after the 0.7 s wait, when the first 0.7 s drop is done. The two
        // drops therefore add up to about 3.2 world units below the starting height.
        LeanTween.moveY(Item[3], Item[3].transform.position.y - 1.2f, 2f).setEase(LeanTweenType.easeOutCubic); // 杯子掉下來, 掛鉤晃動
        LeanTween.rotateZ(Item[3], -30f, 2f).setEase(LeanTweenType.easeInOutSine);
        // Item[4] fades from its current alpha to 0 over 1.2 s, while the hook rotates to -30
        // degrees over 2 s.
        LeanTween.alpha(Item[4].transform.GetComponent<RectTransform>(), 0, 1.2f).setEase(LeanTweenType.easeInOutSine); // 飲料被擠出來
        yield return new WaitForSeconds(0.2f);
        LeanTween.scale(Item[2], Vector3.one, 0.6f).setEase(LeanTweenType.easeOutCubic); // 小綠杯
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(1.8f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Pours into Liqueur[0] in three steps, 0 to 0.44, 0.44 to 0.75 and 0.75 to 1. Each step
    /// starts at the previous end value, so the fill never jumps. The waits total 3.9 s: 0.5 + 0.3
    /// + 0.6 + 0.2 + 0.6 + 0.2 + 1.5.
    /// </summary>
    IEnumerator B52Stratofortress()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        // Each pour pairs a fill step with a squash to Y scale 0.6 of the same length (0.3 s
        // here), then an elastic 0.8 s rebound to scale 1.
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 0.44f, 0.3f).setEase(LeanTweenType.easeInSine); //飲料進入杯子
        LeanTween.scaleY(Liqueur[0], 0.6f, 0.3f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.3f);
        // The next pour starts after only 0.6 s, while this 0.8 s rebound is still in progress.
        LeanTween.scaleY(Liqueur[0], 1f, 0.8f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.6f);
        // Second layer: 0.44 to 0.75 in 0.2 s, squashed again to Y scale 0.6 over the same 0.2 s.
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; }, 0.44f, 0.75f, 0.2f).setEase(LeanTweenType.easeInSine); //飲料進入杯子
        LeanTween.scaleY(Liqueur[0], 0.6f, 0.2f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.2f);
        LeanTween.scaleY(Liqueur[0], 1f, 0.8f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.6f);
        // Final layer: 0.75 to 1. After it, the rebound and the name pop-in run together.
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; }, 0.75f, 1f, 0.2f).setEase(LeanTweenType.easeInSine); //飲料進入杯子
        LeanTween.scaleY(Liqueur[0], 0.6f, 0.2f).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.2f);
        LeanTween.scaleY(Liqueur[0], 1f, 0.8f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(1.5f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] through Item[4]. The waits total 3.6 s: 0.5 + 0.5 + 0.1 + 0.1 + 0.2 + 0.1 +
    /// 0.1 + 2.
    /// </summary>
    IEnumerator BloodyMary()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 0.95f, 3f).setEase(LeanTweenType.easeOutElastic); //飲料進入杯子
        LeanTween.alpha(Item[0].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[1].transform.GetComponent<RectTransform>(), 1, 0.3f);

        // Rises 150, slightly more than the 130 used by TequilaSunrise and MaiTai.
        LeanTween.moveLocalY(Item[0], Item[0].transform.localPosition.y + 150, 3f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.moveLocalY(Item[1], Item[1].transform.localPosition.y + 150, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.5f);
        LeanTween.scale(Item[2], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放方塊
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[3], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放櫻桃
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[4], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //吊飾紅
        yield return new WaitForSeconds(0.2f);
        LeanTween.moveLocalY(Item[2], Item[2].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(Item[3], Item[3].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(Item[4], Item[4].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(2f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] only. The total wait is 4.5 s plus two end-of-frame yields: 0.5 + 1 + 3.
    /// </summary>
    IEnumerator KingValle()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 1f, 1f).setEase(LeanTweenType.easeInOutSine); //飲料進入杯子
 
        yield return new WaitForSeconds(1f);
        // 傘出現->倒影
        LeanTween.moveLocal(Item[0], new Vector3(105, 290, 0), 1.5f).setEase(LeanTweenType.easeOutSine);
        // SelfRotate starts one frame after the moveLocal tween to local position (105, 290, 0)
        // begins, so the flip overlaps the 1.5 s move.
        yield return new WaitForEndOfFrame();
        // Runs as a separate coroutine, so its five 0.4 s flips (about 2 s in all) play during the
        // 3 s wait below, not before it.
        StartCoroutine(SelfRotate(Item[0]));
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(3f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Needs Item[0] through Item[6]. The waits total 3.52 s: 0.5, then four 0.03 s staggers, then
    /// 0.5 + 0.1 + 0.2 + 0.1 + 2.
    /// </summary>
    IEnumerator MaiTai()
    {
        if (TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] == 0)
        {
            TechMgr.Datastore.GameDb.LiqueurOpen[CocktailType] = 1;
        }
        yield return new WaitForEndOfFrame();
        LeanTween.color(CupImage.transform.GetComponent<RectTransform>(), Color.white, 0.5f);//顯示杯
        Singleton<GameMgr>.Instance.Audios.PlaySfx(Singleton<GameMgr>.Instance.Audios.Pass);
        yield return new WaitForSeconds(0.5f);
        LeanTween.alpha(GlassBall.instance.GlassBallImage.transform.GetComponent<RectTransform>(), 0, 0.3f);
        LeanTween.value(gameObject, (float fill) => { Liqueur[0].transform.GetComponent<Image>().fillAmount = fill; Liqueur[1].transform.GetComponent<Image>().fillAmount = fill; }, 0.0f, 0.95f, 3f).setEase(LeanTweenType.easeOutElastic); //飲料進入杯子

        LeanTween.alpha(Item[0].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[1].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[2].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[3].transform.GetComponent<RectTransform>(), 1, 0.3f);
        LeanTween.alpha(Item[4].transform.GetComponent<RectTransform>(), 1, 0.3f);

        // Each of Item[0] through Item[4] starts its 130 rise 0.03 s after the previous one, which
        // produces a ripple.
        LeanTween.moveLocalY(Item[0], Item[0].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.03f);
        LeanTween.moveLocalY(Item[1], Item[1].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.03f);
        LeanTween.moveLocalY(Item[2], Item[2].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.03f);
        LeanTween.moveLocalY(Item[3], Item[3].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.03f);
        LeanTween.moveLocalY(Item[4], Item[4].transform.localPosition.y + 130, 3f).setEase(LeanTweenType.easeOutElastic);

        yield return new WaitForSeconds(0.5f);
        // Item[5] and Item[6] are scaled in and dropped 60, as in TequilaSunrise's last two items.
        LeanTween.scale(Item[5], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放Slice
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(Item[6], Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic); //放櫻桃
        yield return new WaitForSeconds(0.2f);
        LeanTween.moveLocalY(Item[5], Item[5].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        yield return new WaitForSeconds(0.1f);
        LeanTween.moveLocalY(Item[6], Item[6].transform.localPosition.y - 60, 2f).setEase(LeanTweenType.easeOutElastic);
        LeanTween.scale(LiqueurText, Vector3.one, 0.7f).setEase(LeanTweenType.easeOutElastic); // 顯示酒名
        yield return new WaitForSeconds(2f);
        CreateLevel.instance.createLevel();
    }

    /// <summary>
    /// Mirrors target horizontally by tweening scale X between -1 and 1, which looks like a spin
    /// about the vertical axis.
    /// </summary>
    IEnumerator SelfRotate(GameObject target)
    {
        // Each flip takes this long, and the wait after each tween equals it, so each flip starts
        // when the previous one ends.
        float rotateTime = 0.4f;

        yield return new WaitForEndOfFrame();
        LeanTween.scaleX(target, -1, rotateTime).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(rotateTime);
        LeanTween.scaleX(target, 1, rotateTime).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(rotateTime);
        LeanTween.scaleX(target, -1, rotateTime).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(rotateTime);
        LeanTween.scaleX(target, 1, rotateTime).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(rotateTime);
        // This is the fifth of five flips (an odd count), so target is left with scale X at -1,
        // mirrored.
        LeanTween.scaleX(target, -1, rotateTime).setEase(LeanTweenType.easeInOutSine);
    }

}
