/*
 * Plays a flip animation on its own transform: grow, turn 180°, shrink, turn back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EffectBar : MonoBehaviour
{
    float aniSoeed = 0.1f;

    /// <summary>
    /// Each half lasts aniSoeed (0.1 s). After each turn the transform is shifted by its height
    /// divided by 100 to correct its position; for example, a height of 50 gives a shift of 0.5.
    /// </summary>
    public IEnumerator EffectAni() //支持反彈板子自動轉動裡的協程
    {
        LeanTween.scaleY(transform.gameObject, 1f, aniSoeed).setEase(LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(aniSoeed);
        transform.Rotate(0f, 0f, 180f);
        transform.Translate(0f, -transform.GetComponent<RectTransform>().sizeDelta.y / 100f, 0f); //位置校正
        LeanTween.scaleY(transform.gameObject, 0f, aniSoeed).setEase(LeanTweenType.easeInSine);
        yield return new WaitForSeconds(aniSoeed);     
        transform.Rotate(0f, 0f, 180f);
        transform.Translate(0f, -transform.GetComponent<RectTransform>().sizeDelta.y / 100f, 0f); //位置校正 
    }
}
