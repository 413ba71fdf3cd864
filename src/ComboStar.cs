/*
 * Keeps the star bobbing up and down through a looping coroutine begun in Start. When a GlassBall
 * moving downward enters its trigger, the star's parent is moved under the ball's parent and the
 * star shrinks to nothing over 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboStar : MonoBehaviour
{
    public static ComboStar instance;

    void Start()
    {
        instance = this;

        // Started by name so that StopStar can stop it with StopCoroutine("StarFloat").
        StartCoroutine("StarFloat");
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "GlassBall")
        {
            if (target.transform.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                transform.parent.parent = target.transform.parent;
                LeanTween.scale(gameObject, Vector3.zero, 0.2f).setEase(LeanTweenType.easeOutSine);
            }
        }
    }

    public void StopStar() { StopCoroutine("StarFloat"); }

    //星星漂浮
    public IEnumerator StarFloat()
    {
        yield return new WaitForEndOfFrame();
        while (true)
        {
            // Each target is read from the current local Y, so the star rises 50 units over one
            // second, then falls 50 from where it ended.
            LeanTween.moveLocalY(gameObject, (transform.localPosition.y + 50), 1).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(1);

            LeanTween.moveLocalY(gameObject, (transform.localPosition.y - 50), 1).setEase(LeanTweenType.easeOutSine);

            yield return new WaitForSeconds(1);
        }
    }
}
