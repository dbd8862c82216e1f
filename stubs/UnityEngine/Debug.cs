// Stand-in for the Unity engine: Debug writes to the console; Application.logMessageReceived hears it.
using System;
using System.Linq;

namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }
		void Log(object message);
	}

	internal sealed class ConsoleLogger : ILogger
	{
		public bool logEnabled { get; set; } = true;
		public void Log(object message) { if (logEnabled) Debug.Write(LogType.Log, message, null); }
	}

	public static class Debug
	{
		private static readonly ConsoleLogger console = new ConsoleLogger();
		public static ILogger logger { get { return console; } }
		/// <summary>
		/// Always true in this stub; in Unity it is false in non-development player builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		internal static void Write(LogType type, object message, string stack)
		{
			string text = message == null ? "Null" : message.ToString();
			string tag = type == LogType.Log ? "[log] " : type == LogType.Warning ? "[warning] " : "[error] ";
			Console.WriteLine(tag + text);
			Application.Raise(text, stack ?? "", type);
		}

		public static void Log(object message) { if (console.logEnabled) Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { if (console.logEnabled) Write(LogType.Warning, message, null); }
		public static void LogError(object message) { if (console.logEnabled) Write(LogType.Error, message, null); }
		public static void LogException(Exception exception)
		{
			string at = string.Join(" < ", (exception.StackTrace ?? "").Split('\n').Take(3).Select(l => l.Trim()));
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + " " + at, exception.StackTrace);
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		/// <summary>
		/// These do nothing here; in Unity, Break pauses the editor and the Draw calls draw lines
		/// in the Scene view.
		/// </summary>
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
