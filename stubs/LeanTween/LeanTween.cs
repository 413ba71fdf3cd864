// Stand-in for LeanTween (not the real library): the tweens the game calls move, scale, rotate, fade
// or colour their target over the Unity stand-in's time. Engine.Step() drives them with Update();
// Engine.Reset() drops them with Reset().
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
	static readonly List<LTDescr> s_tweens = new List<LTDescr>();

	/// <summary>
	/// One frame: every running tween moves on by Time.deltaTime; those that reach their end are
	/// dropped and then run their setOnComplete. A tween whose target was destroyed is dropped.
	/// Tweens started during this frame begin with the next.
	/// </summary>
	public static void Update()
	{
		foreach (LTDescr tween in s_tweens.ToArray())
		{
			if (!s_tweens.Contains(tween))
				continue;
			if (tween.target == null)
			{
				s_tweens.Remove(tween);
				continue;
			}
			try
			{
				if (tween.Step(Time.deltaTime))
				{
					s_tweens.Remove(tween);
					tween.Complete();
				}
			}
			catch (Exception e)
			{
				s_tweens.Remove(tween);
				Debug.LogError(e.ToString());
			}
		}
	}

	/// <summary>
	/// Drops every tween without calling back. Engine.Reset() calls it.
	/// </summary>
	public static void Reset()
	{
		s_tweens.Clear();
	}

	public static void cancel(GameObject gameObject)
	{
		s_tweens.RemoveAll(tween => tween.target == gameObject);
	}

	public static void cancelAll()
	{
		s_tweens.Clear();
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.position.x, v => { Vector3 p = t.position; p.x = v; t.position = p; });
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.position.y, v => { Vector3 p = t.position; p.y = v; t.position = p; });
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.localPosition.x, v => { Vector3 p = t.localPosition; p.x = v; t.localPosition = p; });
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.localPosition.y, v => { Vector3 p = t.localPosition; p.y = v; t.localPosition = p; });
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Vector(gameObject, to, time, () => t.position, v => t.position = v);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Vector(gameObject, to, time, () => t.localPosition, v => t.localPosition = v);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Vector(gameObject, to, time, () => t.localScale, v => t.localScale = v);
	}

	public static LTDescr scaleX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.localScale.x, v => { Vector3 s = t.localScale; s.x = v; t.localScale = s; });
	}

	public static LTDescr scaleY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => t.localScale.y, v => { Vector3 s = t.localScale; s.y = v; t.localScale = s; });
	}

	/// <summary>
	/// Turns the local z angle the short way round to the angle given, as LeanTween does.
	/// </summary>
	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Tween(gameObject, time, () =>
		{
			float from = t.localEulerAngles.z;
			float end = ClosestRot(from, to);
			return e =>
			{
				float v = from + (end - from) * e;
				Vector3 angles = t.localEulerAngles;
				angles.z = v;
				t.localEulerAngles = angles;
				return v;
			};
		});
	}

	/// <summary>
	/// Fades the Image on the target and every Image and Text below it.
	/// </summary>
	public static LTDescr alpha(RectTransform rectTrans, float to, float time)
	{
		return alpha(rectTrans.gameObject, to, time);
	}

	/// <summary>
	/// As the RectTransform form: the stand-in draws UI only, so a GameObject fades its Images.
	/// </summary>
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Float(gameObject, to, time, () => AlphaOf(t.GetComponent<Image>()), v =>
		{
			SetAlpha(t.GetComponent<Image>(), v);
			AlphaBelow(t, v, true);
		});
	}

	/// <summary>
	/// Fades the Text on the target and every Text below it.
	/// </summary>
	public static LTDescr textAlpha(RectTransform rectTransform, float to, float time)
	{
		Transform t = rectTransform;
		return Float(rectTransform.gameObject, to, time, () => AlphaOf(t.GetComponent<Text>()), v =>
		{
			SetAlpha(t.GetComponent<Text>(), v);
			AlphaBelow(t, v, false);
		});
	}

	/// <summary>
	/// Colours the graphic on the target, and every Image below it, toward the colour given.
	/// </summary>
	public static LTDescr color(RectTransform rectTrans, Color to, float time)
	{
		Transform t = rectTrans;
		return Tween(rectTrans.gameObject, time, () =>
		{
			Graphic graphic = t.GetComponent<Graphic>();
			Color from = graphic != null ? graphic.color : Color.white;
			return e =>
			{
				Color c = from + (to - from) * e;
				if (graphic != null)
					graphic.color = c;
				ColorBelow(t, c);
				return e;
			};
		});
	}

	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		return Tween(gameObject, time, () => e => from + (to - from) * e);
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
	}

	static LTDescr Tween(GameObject gameObject, float time, Func<Func<float, float>> begin)
	{
		LTDescr tween = new LTDescr(gameObject, time, begin);
		s_tweens.Add(tween);
		return tween;
	}

	/// <summary>
	/// From the value get() reads at the first frame to the one given; set() takes each step.
	/// </summary>
	static LTDescr Float(GameObject gameObject, float to, float time, Func<float> get, Action<float> set)
	{
		return Tween(gameObject, time, () =>
		{
			float from = get();
			return e =>
			{
				float v = from + (to - from) * e;
				set(v);
				return v;
			};
		});
	}

	static LTDescr Vector(GameObject gameObject, Vector3 to, float time, Func<Vector3> get, Action<Vector3> set)
	{
		return Tween(gameObject, time, () =>
		{
			Vector3 from = get();
			return e =>
			{
				set(from + (to - from) * e);
				return e;
			};
		});
	}

	static float ClosestRot(float from, float to)
	{
		float minusWhole = to - 360f;
		float plusWhole = to + 360f;
		float toDiff = Math.Abs(to - from);
		float minusDiff = Math.Abs(minusWhole - from);
		float plusDiff = Math.Abs(plusWhole - from);
		if (toDiff < minusDiff && toDiff < plusDiff)
			return to;
		return minusDiff < plusDiff ? minusWhole : plusWhole;
	}

	static float AlphaOf(Graphic graphic)
	{
		return graphic != null ? graphic.color.a : 1f;
	}

	static void SetAlpha(Graphic graphic, float a)
	{
		if (graphic == null)
			return;
		Color c = graphic.color;
		c.a = a;
		graphic.color = c;
	}

	static void AlphaBelow(Transform parent, float a, bool images)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (images)
				SetAlpha(child.GetComponent<Image>(), a);
			SetAlpha(child.GetComponent<Text>(), a);
			AlphaBelow(child, a, images);
		}
	}

	static void ColorBelow(Transform parent, Color c)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			Image image = child.GetComponent<Image>();
			if (image != null)
				image.color = c;
			ColorBelow(child, c);
		}
	}
}
