// Stand-in for the Unity engine: Time, advanced by the frame loop (EngineHost) by a fixed step.
namespace UnityEngine
{
	public static class Time
	{
		private static float scaledTime, unscaledClock, lastDelta;
		public static float time { get { return scaledTime; } }
		public static float unscaledTime { get { return unscaledClock; } }
		public static float fixedTime { get { return scaledTime; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int captureFramerate { get; set; }
		/// <summary>
		/// Advances by the frame loop's fixed step, not by the wall clock as Unity's does.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledClock; } }
		public static float timeSinceLevelLoad { get { return scaledTime - SceneManagement.SceneManager.loadTime; } }
		public static float deltaTime { get { return lastDelta * timeScale; } }
		public static float unscaledDeltaTime { get { return lastDelta; } }
		/// <summary>
		/// Just deltaTime here, not Unity's smoothed average of recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			lastDelta = step;
			unscaledClock += step;
			scaledTime += step * timeScale;
		}
		internal static void EndFrame() { frameCount++; }
		internal static void Reset() { scaledTime = unscaledClock = lastDelta = 0f; timeScale = 1f; }
	}
}
