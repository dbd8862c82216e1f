using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tween coroutines: each steps a progress value from 0 to 1 over a time (game time, Time.deltaTime)
/// through an easing curve, hands it to the update callback every frame, ends with exactly 1, then
/// calls the finish callback. The callers scale the progress to their own start and end values.
/// Every name below runs the same job (Tween); the names without an easing run it linearly.
/// </summary>
public static class TweenHelper
{
	public enum EaseType
	{
		Linear,
		InQuad,
		OutQuad,
		OutQuint,
		Exponential,
	}

	/// <summary>
	/// The easing curve of the type: maps progress 0..1 to the eased 0..1.
	/// </summary>
	public static Func<float, float> AOOLBGNNFFJ(EaseType type)
	{
		switch (type)
		{
		case EaseType.InQuad:
			return t => t * t;
		case EaseType.OutQuad:
			return t => t * (2f - t);
		case EaseType.OutQuint:
			return t => 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t) * (1f - t);
		case EaseType.Exponential:
			return t => t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
		default:
			return t => t;
		}
	}

	/// <summary>
	/// Calls onUpdate with the eased progress each frame for time seconds (first with 0, last
	/// with 1), then onEnd. A time of zero or less gives 1 at once.
	/// </summary>
	public static IEnumerator Tween(float time, EaseType easeType, Action<float> onUpdate, Action onEnd = null)
	{
		Func<float, float> ease = AOOLBGNNFFJ(easeType);
		float elapsed = 0f;
		while (elapsed < time)
		{
			if (onUpdate != null)
			{
				onUpdate(ease(elapsed / time));
			}
			yield return null;
			elapsed += Time.deltaTime;
		}
		if (onUpdate != null)
		{
			onUpdate(ease(1f));
		}
		if (onEnd != null)
		{
			onEnd();
		}
	}

	public static IEnumerator Tween(float time, Action<float> onUpdate, Action onEnd)
	{
		return Tween(time, EaseType.Linear, onUpdate, onEnd);
	}

	// The other names of the same job.
	public static IEnumerator IAENOHHLJEI(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator IAENOHHLJEI(float time, Action<float> onUpdate, Action onEnd = null) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Animate(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator Animate(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Easing(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator LerpFloat(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator LerpEase(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator DoKeyframeFloat(float time, EaseType easeType, Action<float> onUpdate, Action onEnd) { return Tween(time, easeType, onUpdate, onEnd); }
	public static IEnumerator Execute(float time, Action<float> onUpdate) { return Tween(time, EaseType.Linear, onUpdate, null); }
	public static IEnumerator DoFxOverTime(float time, Action<float> onUpdate) { return Tween(time, EaseType.Linear, onUpdate, null); }
	public static IEnumerator Lerp(float time, Action<float> onUpdate, Action onEnd = null) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Move(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Make(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Loop(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator Create(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator CO_Coroutine(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator TimerPlay(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator TimeChangeValueCoroutine(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator LerpCoroutine(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator JUpdaterPro(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator IenFloat(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator ColorFade(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
	public static IEnumerator BFKDLNKGAFD(float time, Action<float> onUpdate, Action onEnd) { return Tween(time, EaseType.Linear, onUpdate, onEnd); }
}
