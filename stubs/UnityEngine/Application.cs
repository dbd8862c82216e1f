// Stand-in for the Unity engine: Application, and the data folders that a setting gives
// (env GAME_DATA_DIR for the player's saved files, env GAME_ASSETS_DIR for the game's data/).
using System;
using System.IO;

namespace UnityEngine
{
	public enum UserAuthorization { WebCam = 1, Microphone = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;
		/// <summary>
		/// Both events fire on the same call and thread here, whereas Unity raises
		/// logMessageReceived only on the main thread.
		/// </summary>
		internal static void Raise(string condition, string stack, LogType type)
		{
			logMessageReceived?.Invoke(condition, stack, type);
			logMessageReceivedThreaded?.Invoke(condition, stack, type);
		}

		/// <summary>The folder of the player's own files (PlayerPrefs, persistent and cache data).</summary>
		internal static string DataRoot
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "game-player-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		private static string Sub(string name)
		{
			string dir = Path.Combine(DataRoot, name);
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string persistentDataPath { get { return Sub("persistent"); } }
		public static string temporaryCachePath { get { return Sub("cache"); } }

		/// <summary>The game's shipped data: env GAME_ASSETS_DIR, else the repository's data/ folder.</summary>
		public static string dataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_ASSETS_DIR");
				if (!string.IsNullOrEmpty(dir)) return dir;
				// From the program's folder, else (built elsewhere, e.g. with --artifacts-path) from the working folder.
				foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
					for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					{
						string candidate = Path.Combine(d.FullName, "data");
						if (Directory.Exists(candidate) && Directory.Exists(Path.Combine(d.FullName, "src"))) return candidate;
					}
				return Path.Combine(AppContext.BaseDirectory, "data");
			}
		}
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string absoluteURL { get { return "file://" + dataPath; } }
		public static string srcValue { get { return ""; } }

		/// <summary>
		/// Always Android, whatever the host runs on; Unity reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isWebPlayer { get { return false; } }
		public static bool genuine { get { return true; } }
		public static bool genuineCheckAvailable { get { return false; } }
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static string version { get { return "1.0.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Japanese; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>
		/// Starts at 30 here; Unity's default is -1, the platform's own rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = 30;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static int streamedBytes { get { return 0; } }

		/// <summary>Set when the program asks to quit; the host stops its frame loop.</summary>
		public static bool quitRequested { get; private set; }
		/// <summary>
		/// Unity shuts the player down; this stub only sets quitRequested and prints a line.
		/// </summary>
		public static void Quit() { quitRequested = true; Console.WriteLine("[app] quit"); }
		public static void CancelQuit() { quitRequested = false; }
		public static void OpenURL(string url) { Console.WriteLine("[app] open url " + url); }
		public static void ExternalCall(string functionName, params object[] args) { }
		/// <summary>
		/// Writes no file, unlike Unity, which saves a PNG screenshot.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) { }
		public static bool CanStreamedLevelBeLoaded(int levelIndex) { return true; }
		public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }
		public static bool HasProLicense() { return false; }
		public static bool HasUserAuthorization(UserAuthorization mode) { return false; }
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { var op = new AsyncOperation(); op.Complete(); return op; }
	}
}
