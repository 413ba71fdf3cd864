/*
 * Animates a rocket pickup: RocketAni flickers two fire sprites with smoke, and shrink collapses
 * the rocket and removes its parent object. The static instance points at the most recently
 * started Rocket.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rocket : MonoBehaviour
{
	public static Rocket instance;
	public GameObject TheCup;

	public GameObject[] Fire;
	public GameObject Bubble;

	public ParticleSystem Smoke;
	public GameObject[] EffectBar;

	void Start()
	{
		instance = this;

		// Smoke stays off until RocketAni plays it.
		Smoke.Stop();
	}


	public void shrink()
	{
		// Disabling the collider first stops further collisions during the half-second shrink.
		transform.GetComponent<CircleCollider2D>().enabled = false;

		LeanTween.scale(Bubble, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
		LeanTween.scale(transform.gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
		LeanTween.scale(Fire[0], Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
		LeanTween.scale(Fire[1], Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack).setOnComplete
			(() =>
			{
				// Destroys the parent when the last of the four simultaneous tweens completes.
				if (transform.gameObject != null) Destroy(transform.parent.transform.gameObject);
			}
		);
	}

	public IEnumerator RocketAni()
	{
		Fire[0].SetActive(true);
		Fire[1].SetActive(true);

		// Each target is computed from the current local position, so returning to the start
		// relies on every tween finishing within its equal-length wait.
		LeanTween.moveLocalY(Fire[0], Fire[0].transform.localPosition.y - 4, 0.1f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.moveLocalY(Fire[1], Fire[1].transform.localPosition.y - 64, 0.1f).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(0.1f);

		Smoke.Play();

		// Three cycles of 60 units in opposite directions cancel out, and the final moves then
		// undo the 4 and 64 unit offsets.
		for (int i = 0; i < 3; i++)
		{
			LeanTween.moveLocalY(Fire[0], Fire[0].transform.localPosition.y - 60, 0.15f).setEase(LeanTweenType.easeInOutSine);
			LeanTween.moveLocalY(Fire[1], Fire[1].transform.localPosition.y + 60, 0.15f).setEase(LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds(0.15f);

			LeanTween.moveLocalY(Fire[0], Fire[0].transform.localPosition.y + 60, 0.15f).setEase(LeanTweenType.easeInOutSine);
			LeanTween.moveLocalY(Fire[1], Fire[1].transform.localPosition.y - 60, 0.15f).setEase(LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds(0.15f);
		}

		LeanTween.moveLocalY(Fire[0], Fire[0].transform.localPosition.y + 4, 0.15f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.moveLocalY(Fire[1], Fire[1].transform.localPosition.y + 64, 0.15f).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(0.15f);

		Fire[0].SetActive(false);
		Fire[1].SetActive(false);

		Smoke.Stop();
	}

}
