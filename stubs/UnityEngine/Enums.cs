// Stand-in for the Unity engine: plain value enums that src names (values as in Unity).
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum FontStyle
	{
		Normal = 0
	}

	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1
	}

	public enum VerticalWrapMode
	{
		Truncate = 0,
		Overflow = 1
	}

	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		Z = 122
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public enum DeviceOrientation
	{
		Portrait = 1
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		Android = 11
	}

	public enum SystemLanguage
	{
		Japanese = 22
	}

	public enum ThreadPriority
	{
		Normal = 2
	}

	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2
	}

	/// <summary>
	/// Unity's LogType also has Assert = 1, which this stub leaves out.
	/// </summary>
	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4
	}
}
