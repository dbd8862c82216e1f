// Stand-in for the Unity engine: the device (screen, input, native Java calls, GPU drawing,
// profiler). There is no device: the screen has a fixed size, nothing is touched unless the host
// says so, drawing calls do nothing and native calls answer with empty values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 1136 in this stub whatever the display, unlike Unity, which reports the
		/// current screen or window size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static int graphicsMemorySize { get { return 1024; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class Handheld
	{
		/// <summary>
		/// Only writes a log line in this stub; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Console.WriteLine("[device] vibrate"); }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public struct AccelerationEvent { }

	/// <summary>Nothing is touched or pressed but the host's clicks (EngineHost.Click), keys (EngineHost.Key) and swipes
	/// (EngineHost.Swipe: one finger down in a frame, up in the next); the host's typed lines call
	/// the handlers directly.</summary>
	public static class Input
	{
		internal static int clickFrame = -1;
		internal static int keyFrame = -1;
		internal static KeyCode keyDown;
		internal static int swipeFrame = -1;
		internal static Vector2 swipeFrom, swipeTo;
		/// <summary>
		/// A swipe gives one touch for two frames: Began at swipeFrom in its frame, then Ended at
		/// swipeTo in the next; Unity reports the real fingers.
		/// </summary>
		public static int touchCount { get { return Time.frameCount == swipeFrame || Time.frameCount == swipeFrame + 1 ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			if (Time.frameCount == swipeFrame) return new Touch { position = swipeFrom, phase = TouchPhase.Began, tapCount = 1 };
			return new Touch { position = swipeTo, deltaPosition = swipeTo - swipeFrom, phase = TouchPhase.Ended, tapCount = 1 };
		}
		public static bool multiTouchEnabled { get; set; } = true;
		/// <summary>
		/// Always zero in this stub; Unity gives the pointer's position in pixels.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && clickFrame == Time.frameCount; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown && keyFrame == Time.frameCount; }
		public static bool anyKey { get { return false; } }
		public static bool anyKeyDown { get { return false; } }
		public static string inputString { get { return ""; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static int accelerationEventCount { get { return 0; } }
		public static AccelerationEvent[] accelerationEvents { get { return new AccelerationEvent[0]; } }
		public static bool compensateSensors { get; set; }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	/// <summary>The on-screen keyboard: it closes at once, leaving the text as it was.</summary>
	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool done { get; set; }
		public bool active { get; set; }
		public bool wasCanceled { get; set; }
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text, done = true }; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text); }
	}

	/// <summary>The Java side of Android: android.os.StatFs answers from this machine's disk, and the
	/// push plugin's GcmManager holds a registration id (as once GCM has answered); no other class
	/// answers, and its calls return empty values.</summary>
	public class AndroidJavaObject : IDisposable
	{
		private const int BlockSize = 4096;
		private readonly string className;
		private readonly object[] args;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; this.args = args; }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args)
		{
			if (className == "android.os.StatFs" && typeof(T) == typeof(int))
			{
				long free = new System.IO.DriveInfo(System.IO.Path.GetFullPath((string)this.args[0])).AvailableFreeSpace;
				if (methodName == "getBlockSize") return (T)(object)BlockSize;
				// The free bytes divided by 4096 and capped at int.MaxValue, so 8 GiB free gives
				// 2097152 blocks; on Android the real StatFs answers for the device.
				if (methodName == "getAvailableBlocks") return (T)(object)(int)Math.Min(int.MaxValue, free / BlockSize);
			}
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName)
		{
			if (className == "jp.clinks.lib.gcm.GcmManager" && fieldName == "mRegisterationId" && typeof(T) == typeof(string))
				return (T)(object)("stand-in-gcm-" + string.Join("", args));
			return default(T);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>Immediate-mode drawing: nothing is drawn.</summary>
	public static class GL
	{
		public const int TRIANGLES = 4, QUADS = 7, LINES = 1;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex(Vector3 v) { }
		public static void Color(Color c) { }
		public static void LoadOrtho() { }
		public static void LoadPixelMatrix() { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void Viewport(Rect pixelRect) { }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { if (other != null) { fontSize = other.fontSize; alignment = other.alignment; normal.textColor = other.normal.textColor; } }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public class GUIContent
	{
		public static GUIContent none { get { return new GUIContent(); } }
	}

	public class GUISkin : Object
	{
		public GUIStyle label { get; set; } = new GUIStyle();
	}

	/// <summary>The debug overlay's immediate-mode GUI: nothing is drawn and no button is pressed.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, GUIContent content) { }
		public static string TextField(Rect position, string text) { return text; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
		public static string TextArea(Rect position, string text) { return text; }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void SetNextControlName(string name) { }
		public static string GetNameOfFocusedControl() { return ""; }
	}

	public enum EventType { KeyDown = 4, Layout = 8 }

	public class Event
	{
		public EventType type { get; set; } = EventType.Layout;
		public KeyCode keyCode { get; set; }
		/// <summary>
		/// A new Layout event on each read in this stub, so a key event is never seen; in Unity it
		/// is the event OnGUI is handling.
		/// </summary>
		public static Event current { get { return new Event(); } }
	}
}

namespace UnityEngine.Profiling
{
	/// <summary>Memory figures of the running .NET process.</summary>
	public static class Profiler
	{
		public static uint usedHeapSize { get { return (uint)GC.GetTotalMemory(false); } }
		public static long GetMonoHeapSize() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
		public static long GetMonoUsedSize() { return GC.GetTotalMemory(false); }
		public static long GetTotalAllocatedMemory() { return GC.GetTotalAllocatedBytes(); }
		public static long GetTotalReservedMemory() { return Environment.WorkingSet; }
		public static long GetTotalUnusedReservedMemory() { return Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false)); }
	}
}
