// Stand-in for LeanTween (not the real library): one running tween, advanced by LeanTween.Update().
using System;
using UnityEngine;

public class LTDescr
{
	internal readonly GameObject target;
	readonly float m_time;
	readonly Func<Func<float, float>> m_begin;
	Func<float, float> m_apply;
	float m_passed;
	LeanTweenType m_ease = LeanTweenType.linear;
	Action<float> m_onUpdate;
	Action m_onComplete;

	/// <param name="begin">Run at the tween's first frame: reads the start values and gives back
	/// the step that applies an eased ratio and returns the value for setOnUpdate.</param>
	internal LTDescr(GameObject target, float time, Func<Func<float, float>> begin)
	{
		this.target = target;
		m_time = time;
		m_begin = begin;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		m_ease = easeType;
		return this;
	}

	public LTDescr setOnUpdate(Action<float> onUpdate)
	{
		m_onUpdate = onUpdate;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		m_onComplete = onComplete;
		return this;
	}

	/// <summary>
	/// Moves the tween on by dt seconds; true when it has reached its end.
	/// </summary>
	internal bool Step(float dt)
	{
		if (m_apply == null)
			m_apply = m_begin();
		m_passed = Math.Min(m_passed + dt, m_time);
		float ratio = m_time > 0f ? m_passed / m_time : 1f;
		float value = m_apply(Ease(m_ease, ratio));
		m_onUpdate?.Invoke(value);
		return m_passed >= m_time;
	}

	internal void Complete()
	{
		m_onComplete?.Invoke();
	}

	/// <summary>
	/// Robert Penner's easing equations over t in [0, 1]; back and elastic overshoot.
	/// </summary>
	static float Ease(LeanTweenType ease, float t)
	{
		const float back = 1.70158f;
		switch (ease)
		{
			case LeanTweenType.easeInSine: return 1f - MathF.Cos(t * MathF.PI / 2f);
			case LeanTweenType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case LeanTweenType.easeInOutSine: return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
			case LeanTweenType.easeOutCubic: return 1f - MathF.Pow(1f - t, 3f);
			case LeanTweenType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
			case LeanTweenType.easeOutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
			case LeanTweenType.easeInBack: return t * t * ((back + 1f) * t - back);
			case LeanTweenType.easeOutBack: return 1f + (back + 1f) * MathF.Pow(t - 1f, 3f) + back * MathF.Pow(t - 1f, 2f);
			case LeanTweenType.easeOutBounce: return Bounce(t);
			case LeanTweenType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * (2f * MathF.PI / 3f)) + 1f;
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
