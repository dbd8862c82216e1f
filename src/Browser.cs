/*
 * Gives the rest of the program one static entry point for Unity application and scene services.
 * Nearly every member forwards straight to UnityEngine.Application or SceneManager and stores
 * nothing. The only state held here is ScreenName, which changes only through SetScreenName.
 * IsClosed reports the web view flag kept by WebviewManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Browser {
	public static string AbsoluteUrl {
		get {
			return Application.absoluteURL;
		}
	}
	/// <summary>
	/// The setter writes the engine-wide value directly, so a change affects every later background
	/// load, not just calls made through this class.
	/// </summary>
	public static ThreadPriority BackgroundLoadingPriority {
		get {
			return Application.backgroundLoadingPriority;
		}
		set {
			Application.backgroundLoadingPriority = value;
		}
	}
	public static string DataPath {
		get {
			return Application.dataPath;
		}
	}
	public static bool IsGenuine {
		get {
			return Application.genuine;
		}
	}
	public static bool IsGenuineCheckAvailable {
		get {
			return Application.genuineCheckAvailable;
		}
	}
	public static NetworkReachability InternetReachability {
		get {
			return Application.internetReachability;
		}
	}
	public static bool IsEditor {
		get {
			return Application.isEditor;
		}
	}
	public static bool IsPlaying {
		get {
			return Application.isPlaying;
		}
	}
	public static bool IsWebPlayer {
		get {
			return Application.isWebPlayer;
		}
	}
	public static int SceneCountInBuildSettings {
		get {
			return SceneManager.sceneCountInBuildSettings;
		}
	}
	/// <summary>
	/// The active scene is looked up again on every read, so the result follows scene changes with
	/// no caching here.
	/// </summary>
	public static int ActiveSceneBuildIndex {
		get {
			return SceneManager.GetActiveScene().buildIndex;
		}
	}
	/// <summary>
	/// The name of the screen now shown, as the test scenes set it.
	/// </summary>
	public static string ScreenName { get; private set; }
	/// <summary>
	/// This is the only way to change ScreenName, because the property's setter is private.
	/// </summary>
	public static void SetScreenName (string screenName) {
		ScreenName = screenName;
	}
	public static string ActiveSceneName {
		get {
			return SceneManager.GetActiveScene().name;
		}
	}
	/// <summary>
	/// True while no web view page covers the game.
	/// </summary>
	public static bool IsClosed {
		get {
			// The flag is read and inverted at the moment of each call, so the result can change
			// between two reads without any call on this class.
			return !WebviewManager.webViewOpen;
		}
	}
	public static string PersistentDataPath {
		get {
			return Application.persistentDataPath;
		}
	}
	public static RuntimePlatform Platform {
		get {
			return Application.platform;
		}
	}
	public static bool RunInBackground {
		get {
			return Application.runInBackground;
		}
	}
	public static string SourceValue {
		get {
			return Application.srcValue;
		}
	}
	public static int StreamedBytes {
		get {
			return Application.streamedBytes;
		}
	}
	public static string StreamingAssetsPath {
		get {
			return Application.streamingAssetsPath;
		}
	}
	public static SystemLanguage Language {
		get {
			return Application.systemLanguage;
		}
	}
	public static int TargetFrameRate {
		get {
			return Application.targetFrameRate;
		}
		set {
			Application.targetFrameRate = value;
		}
	}
	public static string TemporaryCachePath {
		get {
			return Application.temporaryCachePath;
		}
	}
	public static string UnityVersion {
		get {
			return Application.unityVersion;
		}
	}
	public static void CancelQuit () {
		Application.CancelQuit();
	}
	public static bool CanLoadStreamedLevel (int levelIndex) {
		return Application.CanStreamedLevelBeLoaded(levelIndex);
	}
	/// <summary>
	/// superSize defaults to 0 and is passed on unchanged, so callers that omit it get the engine's
	/// behaviour for 0.
	/// </summary>
	public static void CaptureScreenshot (string fileName, int superSize = 0) {
		Application.CaptureScreenshot(fileName, superSize);
	}
	/// <summary>
	/// The params array is handed on whole, so the arguments reach the external function in the
	/// order the caller gave them.
	/// </summary>
	public static void CallExternal (string functionName, params object[] args) {
		Application.ExternalCall(functionName, args);
	}
	public static float GetStreamProgressForLevel (int levelIndex) {
		return Application.GetStreamProgressForLevel(levelIndex);
	}
	public static bool HasProLicense () {
		return Application.HasProLicense();
	}
	public static bool HasUserAuthorization (UserAuthorization mode) {
		return Application.HasUserAuthorization(mode);
	}
	public static void LoadScene (int sceneBuildIndex) {
		SceneManager.LoadScene(sceneBuildIndex);
	}
	public static void LoadScene (string sceneName) {
		SceneManager.LoadScene(sceneName);
	}
	/// <summary>
	/// Additive mode adds the scene alongside those already loaded; the LoadScene overloads above
	/// use the default mode and replace them.
	/// </summary>
	public static void LoadSceneAdditive (int sceneBuildIndex) {
		SceneManager.LoadScene(sceneBuildIndex, LoadSceneMode.Additive);
	}
	public static void LoadSceneAdditive (string sceneName) {
		SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
	}
	/// <summary>
	/// The returned AsyncOperation can be yielded on in a coroutine or polled for progress while
	/// the scene loads additively.
	/// </summary>
	public static AsyncOperation LoadSceneAsyncAdditive (int sceneBuildIndex) {
		return SceneManager.LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Additive);
	}
	public static AsyncOperation LoadSceneAsyncAdditive (string sceneName) {
		return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
	}
	public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) {
		return SceneManager.LoadSceneAsync(sceneBuildIndex);
	}
	public static AsyncOperation LoadSceneAsync (string sceneName) {
		return SceneManager.LoadSceneAsync(sceneName);
	}
	public static void OpenUrl (string url) {
		Application.OpenURL(url);
	}
	public static void QuitApplication () {
		Application.Quit();
	}
	/// <summary>
	/// Handlers go on the engine's event, so removal needs the same delegate, and adding one twice
	/// makes it run twice per message.
	/// </summary>
	public static void AddLogMessageHandler (Application.LogCallback handler) {
		Application.logMessageReceived += handler;
	}
	public static void RemoveLogMessageHandler (Application.LogCallback handler) {
		Application.logMessageReceived -= handler;
	}
	/// <summary>
	/// Handlers added to the threaded event may be called off the main thread.
	/// </summary>
	public static void AddThreadedLogMessageHandler (Application.LogCallback handler) {
		Application.logMessageReceivedThreaded += handler;
	}
	public static void RemoveThreadedLogMessageHandler (Application.LogCallback handler) {
		Application.logMessageReceivedThreaded -= handler;
	}
	public static AsyncOperation RequestUserAuthorization (UserAuthorization mode) {
		return Application.RequestUserAuthorization(mode);
	}

}
