using UnityEngine;

/// <summary>
/// Easing curves for tweens: progress t in 0..1 gives the eased progress, also 0..1.
/// </summary>
public static class Use
{
	/// <summary>
	/// Fast start, slowing to a stop: 1 - (1 - t)^3.
	/// </summary>
	public static float easeOutCubic(float t)
	{
		return UtilBattle.Ease_Cubic_Out(t, 0f, 1f, 1f);
	}

	/// <summary>
	/// Like easeOutCubic, with a longer slow end: 1 - (1 - t)^5.
	/// </summary>
	public static float easeOutQuint(float t)
	{
		return UtilBattle.Ease_Quintic_Out(t, 0f, 1f, 1f);
	}

	/// <summary>
	/// The point t of the way from start to end, not clamped.
	/// </summary>
	public static Vector3 Vector3Lerp(float t, Vector3 start, Vector3 end)
	{
		return start + (end - start) * t;
	}
}
