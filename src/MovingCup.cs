/*
 * Swings the object between the screen edges in its parent's local space while tilting the parent
 * 2 degrees either way, using LeanTween calls from one coroutine. The first leg covers only the
 * remaining distance to the right edge. The loop then alternates full sweeps, changing the tilt
 * halfway through each one. Every step checks Stop and starts no new tween once it is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingCup : MonoBehaviour {

    public bool Stop;

    void Start()
    {
        StartCoroutine("CupMove");
    }

    public IEnumerator CupMove()
    {
		if (Stop) {
			StopCoroutine ("CupMove");
		}
		else if (!Stop) {

			LeanTween.rotateZ(gameObject.transform.parent.transform.gameObject, 2, (Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) * (Screen.width - (transform.GetComponent<RectTransform>().sizeDelta.x / 2) - (transform.localPosition.x + Screen.width / 2))/ (Screen.width - transform.GetComponent<RectTransform>().sizeDelta.x))
				.setEase(LeanTweenType.easeInSine);

			// The edge is the screen width, rescaled to a 2272-high reference, minus the object's
			// width, then halved. The time is the period's share of the remaining distance: on a
			// 1080x2272 screen with a 280-wide object at x 0, the edge is 400 and the time is 0.5
			// of the period.
			LeanTween.moveLocalX(gameObject, ((Screen.width / (Screen.height / 2272f)) - transform.GetComponent<RectTransform>().sizeDelta.x) / 2, (Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) * (Screen.width - transform.GetComponent<RectTransform>().sizeDelta.x/2 - (transform.localPosition.x + Screen.width / 2)) / (Screen.width - transform.GetComponent<RectTransform>().sizeDelta.x))
				.setEase(LeanTweenType.easeInOutSine);
		}
		yield return new WaitForSeconds ((Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) * (Screen.width - transform.GetComponent<RectTransform>().sizeDelta.x / 2 - (transform.localPosition.x + Screen.width / 2)) / (Screen.width - transform.GetComponent<RectTransform>().sizeDelta.x));

		while (true)
		{
			if (Stop) {
				StopCoroutine ("CupMove");
			}
			else if (!Stop) {
				// Mirrors the right edge, e.g. -400 in the example above.
				LeanTween.moveLocalX (gameObject, ((-(Screen.width / (Screen.height / 2272f))) + transform.GetComponent<RectTransform> ().sizeDelta.x) / 2, Tuner.MovingCupTime + GameScene.rubberBandingExtraTime)
					.setEase (LeanTweenType.easeInOutSine);
			}
			// Each sweep lasts a full period, but the loop advances every half period, so each
			// tilt starts midway through a sweep.
			yield return new WaitForSeconds ((Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2);

			if (Stop) {
				StopCoroutine ("CupMove");
			}
			else if (!Stop) {
				LeanTween.rotateZ (gameObject.transform.parent.transform.gameObject, -2, (Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2)
					.setEase (LeanTweenType.easeInSine);
			}
			yield return new WaitForSeconds ((Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2);

			if (Stop) {
				StopCoroutine ("CupMove");
			}
			else if (!Stop) {
				LeanTween.moveLocalX (gameObject, ((Screen.width / (Screen.height / 2272f)) - transform.GetComponent<RectTransform> ().sizeDelta.x) / 2, Tuner.MovingCupTime + GameScene.rubberBandingExtraTime)                              //예측 가능 경로
					.setEase (LeanTweenType.easeInOutSine);
			}
			yield return new WaitForSeconds ((Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2);

			if (Stop) {
				StopCoroutine ("CupMove");
			}
			else if (!Stop) {
				LeanTween.rotateZ (gameObject.transform.parent.transform.gameObject, 2, (Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2)
					.setEase (LeanTweenType.easeInSine);
			}
			yield return new WaitForSeconds ((Tuner.MovingCupTime + GameScene.rubberBandingExtraTime) / 2);
		}

    }
}
