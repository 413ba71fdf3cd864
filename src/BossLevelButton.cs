using System.Collections;
using UnityEngine;

/// <summary>
/// The look of a boss level's button in the level menu. While the level is locked LockImage covers
/// the button; once unlocked the cover is gone and BossImage shows.
/// </summary>
public class BossLevelButton : MonoBehaviour
{
    public GameObject LockImage;
    public GameObject BossImage;

    /// <summary>
    /// Shows the unlocked look at once, for levels unlocked before the menu opened.
    /// </summary>
    public void unlockLevelNoAni()
    {
        LockImage.SetActive(false);
        BossImage.SetActive(true);
        BossImage.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Plays the unlock: the cover shrinks away in 0.3 s, then the boss image pops in over 0.4 s.
    /// The 0.7 s in all ends as the callers start the button's press animation.
    /// </summary>
    public IEnumerator unlockLevelAni()
    {
        LeanTween.scale(LockImage, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack);
        yield return new WaitForSeconds(0.3f);

        LockImage.SetActive(false);
        BossImage.SetActive(true);
        BossImage.transform.localScale = Vector3.zero;
        LeanTween.scale(BossImage, Vector3.one, 0.4f).setEase(LeanTweenType.easeOutBack);
    }
}
