using System.Diagnostics;

/// <summary>
/// Checks that run only in builds with the CL_DEBUG symbol.
/// </summary>
public static class CLDebug
{
	[Conditional("CL_DEBUG")]
	public static void Assert(bool condition, string message)
	{
		if (!condition)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
