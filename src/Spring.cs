/*
 * Shrinks the bubble and removes it. It turns off its `CircleCollider2D` so nothing collides with
 * it during the shrink, scales the `Bubble`, itself and the first balloon image to zero over 0.5
 * s, then destroys its parent when the balloon tween ends.
 */
using UnityEngine;
using LitJson;

public class Spring : MonoBehaviour
{
    public static Spring instance;

    public GameObject TheCup;
    public GameObject[] BalloonImage;
    public GameObject Bubble;
    public GameObject[] EffectBar;
    void Start()
    {
        instance = this;
    }

    public void shrink()
    {
        LeanTween.scale(Bubble, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);

        GetComponent<CircleCollider2D>().enabled = false;

        LeanTween.scale(gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
        LeanTween.scale(BalloonImage[0], Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            if (gameObject != null)
            {
                // Destroying the parent also removes this object.
                Destroy(transform.parent.transform.gameObject);
            }
        });
    }
}
