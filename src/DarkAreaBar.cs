/*
 * Fades three dark-area overlay images to transparent when the ball's current cup enters a dark
 * section, in level mode or endless mode. darkDetect picks the mode from GameScene.isInLevelMode
 * and reads the cup from the matching ball singleton. It then starts a coroutine that fades
 * DarkAreaImage[0..2] over 0.3 s and clears darkAreaExist. fading and darkAreaExist are static, so
 * every DarkAreaBar shares them, and any instance's Start resets both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DarkAreaBar : MonoBehaviour {
    public static DarkAreaBar instance;  //讓其他腳本都共用這個instance
    public GameObject DarkArea;
    public GameObject[] DarkAreaImage;
    /// <summary>
    /// fading stops a second fade-in coroutine from starting. Within this class it returns to false
    /// only in Start.
    /// </summary>
    public static bool fading,darkAreaExist;
    
    // Use this for initialization
    void Start () {
        instance = this;    //讓其他腳本都共用這個instance
        fading = false;
        darkAreaExist = false;
    }

    public void darkDetect()
    {
        if(GameScene.isInLevelMode)
        {
            // In level mode only the cup's levelDarkStartHere flag matters. There is no branch
            // here for leaving the dark area.
            if (!fading && GlassBall.instance.TheCup.GetComponent<PlayerCup>().levelDarkStartHere)
            { //fading表示fading的動畫效果正在進行，不會重複；，箱子要在黑暗模中
                fading = true;
                StartCoroutine(intoTheDarkLevel(GlassBall.instance.gameObject));
            }
        }
        else
        {
            if (!fading && GlassBallInfinity.instance.TheCup.GetComponent<PlayerCup>().environmentType == 1)  //1表示是黑暗模式
            { //fading表示fading的動畫效果正在進行，不會重複；需要dark環境
                fading = true;
                StartCoroutine(intoTheDarkEndless(GlassBallInfinity.instance.gameObject));
            }
            // Leaving the dark area is only handled in endless mode. The fade-out needs this bar
            // to sit below the ball and the overlay to still be marked as present.
            if (GlassBallInfinity.instance.TheCup.GetComponent<PlayerCup>().environmentType != 1)  //1表示是黑暗模式，若我們沒有在黑暗模式裡，且離開了Dark區域
            {//不需要dark環境
                if (transform.position.y < GlassBallInfinity.instance.transform.position.y && darkAreaExist)
                { //同時暗區還在
                    // fading is not checked here, so every qualifying call starts another
                    // overTheDark until darkAreaExist is cleared a frame later.
                    StartCoroutine(overTheDark());
                }
            }
        }
    }

    public IEnumerator intoTheDarkLevel(GameObject glassBall)
    {
        // The light image is shown and faded in first. The 0.2 s wait lets it mostly appear before
        // the overlays start fading, so the two tweens overlap by 0.1 s.
        glassBall.transform.GetComponent<GlassBall>().LightImage.gameObject.SetActive(true);
        LeanTween.alpha(glassBall.transform.GetComponent<GlassBall>().LightImage, 1, 0.3f).setEase(LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(0.2f); 
        // Indices 0–2 are fixed, so DarkAreaImage needs at least three entries with
        // RectTransforms.
        LeanTween.alpha(DarkAreaImage[0].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[1].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[2].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForEndOfFrame();

        // Cleared one frame after the tweens start, not when they finish 0.3 s later.
        darkAreaExist = false;
    }
    public IEnumerator intoTheDarkEndless(GameObject glassBall)
    {
        // Same sequence as intoTheDarkLevel, but the light image comes from GlassBallInfinity.
        glassBall.transform.GetComponent<GlassBallInfinity>().LightImage.gameObject.SetActive(true);
        LeanTween.alpha(glassBall.transform.GetComponent<GlassBallInfinity>().LightImage, 1, 0.3f).setEase(LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(0.2f);
        LeanTween.alpha(DarkAreaImage[0].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[1].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[2].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForEndOfFrame();

        darkAreaExist = false;
    }
    public IEnumerator overTheDark()
    {
        LeanTween.alpha(DarkAreaImage[0].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[1].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        LeanTween.alpha(DarkAreaImage[2].transform.GetComponent<RectTransform>(), 0f, 0.3f).setEase(LeanTweenType.easeInOutSine);
        yield return new WaitForEndOfFrame();
        darkAreaExist = false;
    }
}
