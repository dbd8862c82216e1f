/*
 * Keeps a local manifest of downloaded files and runs the flow that brings it up to date with a
 * server file list. The manifest is a text file with one JSON object per line, loaded into the
 * shared entries map keyed by each object's "path". Every public flow first calls LoadDllList, so
 * the map is filled before the server list is compared with it. Items that are new, or whose
 * file_version differs, go to a DownloadOperator, which reports each finished file back so the map
 * and file are updated. Afterwards the user's download version is sent to the server and the
 * completion callback fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;
using System.Linq;
using System.Text;
using System.IO;

public class AssetDownloader {

	private const string DllListFileName = "dllist.txt";
	private const string DllListFolderName = "dllist";
	public delegate void CompleteCallback(bool success);
	public delegate void ProgressCallback(float progress);
	public delegate void FinishedCallback(bool success);
	private DownloadOperator.ProgressCallback progressCallback = null;
	/// <summary>
	/// Manifest entries keyed by "path". ParseDllList replaces this map with a new one, while
	/// OnFileDownloaded changes it in place.
	/// </summary>
	private Dictionary <string, object> entries = null;
	private CompleteCallback completeCallback = null;
	private DownloadOperator downloadOperator = null;
	private DownloadMode downloadMode = DownloadMode.Normal;

	public static void DeleteDllListFile () {
		string path = System.IO.Path.Combine (GameHelper.DllListCachePath, AssetDownloader.DllListFileName);
		if (TransferHelper.PathExists (path)) {
			TransferHelper.DeleteFile(path);
		}
	}

	/// <summary>
	/// Calls onLoaded exactly once on each branch: missing file, read error, empty text or parsed
	/// text. In every case, entries is non-null before onLoaded runs.
	/// </summary>
	public void LoadDllList (Action onLoaded) {
		string text = AssetDownloader.DllListPath;
		string text2 = string.Empty;
		if (TransferHelper.PathExists (text)) {
			TransferHelper.PublishNoTimeout (text, delegate (FileHelper.IFileReader reader) {
				text2 = reader.ReadToEnd2 ();
			}, delegate(FileHelper.FileError error) {
				entries = new Dictionary<string, object> ();
				onLoaded();
			}, delegate {
				// The reader delegate has already captured the file text into text2, which this
				// final delegate uses.
				if (string.IsNullOrEmpty (text2)) {
					this.entries = new Dictionary<string, object> ();
					onLoaded();
					return;
				}
				this.ParseDllList (text2);
				onLoaded();
			}, false);
		}
		else {
			entries = new Dictionary<string, object> ();
			onLoaded();
		}
	}

	/// <summary>
	/// Skips the fileList request and compares the caller's response with the manifest instead.
	/// </summary>
	public void StartDownloadFlow (MenuState fileListResponse, CompleteCallback onComplete, DownloadOperator.ProgressCallback onProgress, DownloadMode mode = DownloadMode.Normal) {
		this.completeCallback = onComplete;
		this.progressCallback = onProgress;
		this.downloadMode = mode;
		this.LoadDllList(delegate
		{
			this.OnFileListReceived(fileListResponse);
		});
	}

	/// <summary>
	/// Same body as OnDownloadRetryAgain and OnRaidSuccess: the callbacks are adapted to this
	/// class's delegate types. downloadMode is not set, so the value from an earlier call, or
	/// Normal, is kept.
	/// </summary>
	public void HandleDownloadSuccess (FinishedCallback onComplete, ProgressCallback onProgress) {
		this.completeCallback = success => onComplete (success);
		this.progressCallback = onProgress != null ? new DownloadOperator.ProgressCallback (onProgress) : null;
		this.LoadDllList (this.RequestFileList);
	}

	public void OnDownloadRetryAgain (FinishedCallback onComplete, ProgressCallback onProgress) {
		this.completeCallback = success => onComplete (success);
		this.progressCallback = onProgress != null ? new DownloadOperator.ProgressCallback (onProgress) : null;
		this.LoadDllList (this.RequestFileList);
	}

	public void OnRaidSuccess (FinishedCallback onComplete, ProgressCallback onProgress) {
		this.completeCallback = success => onComplete (success);
		this.progressCallback = onProgress != null ? new DownloadOperator.ProgressCallback (onProgress) : null;
		this.LoadDllList (this.RequestFileList);
	}

	/// <summary>
	/// The success flag is not consulted; the version update runs either way, then the operator's
	/// GameObject is destroyed.
	/// </summary>
	private void OnDownloadFinished (bool success, int downloadVersion) {
		this.UpdateUserVersion (downloadVersion);
		if (downloadOperator != null) {
			UnityEngine.Object.Destroy(downloadOperator.gameObject);
		}
	}
	
	private void OnFileDownloaded (Dictionary<string, object> fileEntry, Action onSuccess, Action<object> onError)
	{
		string text = string.Empty;
		// An entry without "path" is stored under the empty-string key.
		if (fileEntry.ContainsKey("path"))
		{
			text = (string)fileEntry["path"];
		}
		if (entries.ContainsKey(text))
		{
			entries[text] = fileEntry;
		}
		else
		{
			entries.Add(text, fileEntry);

		}
		GameHelper.CreateCacheFolder(DllListFolderName);
		string text2 = Json.Serialize(fileEntry);
		// Appends rather than rewrites, so a path can appear on several lines. ParseDllList keeps
		// the last one, so the newest entry wins on the next load.
		File.AppendAllText(DllListPath, text2 + "\n", Encoding.UTF8);
		this.OnDllListWritten(DllListPath);
		onSuccess();
	}

	/// <summary>
	/// Keeps server items that are new or whose file_version differs from the stored one. For
	/// example, server 3 against local 2 is kept, and 3 against 3 is dropped. A missing
	/// file_version reads as 0 on either side. Items without "path" are always dropped. Every item
	/// must be a Dictionary&lt;string, object&gt;, or the loop's cast throws.
	/// </summary>
	public List<object> FilterPathChanged (List<object> fileList)
	{
		List<object> list = new List<object>();
		Dictionary<string, object> dictionary = this.entries;
		foreach (Dictionary<string, object> dictionary2 in fileList)
		{
			if (dictionary2.ContainsKey("path"))
			{
				string key = ParamReader.GetValue<string>(dictionary2, "path", null);
				if (dictionary.ContainsKey(key))
				{
					Dictionary<string, object> dictionary3 = dictionary[key] as Dictionary<string, object>;
					uint num = ParamReader.GetValue<uint>(dictionary2, "file_version", 0u);
					uint num2 = ParamReader.GetValue<uint>(dictionary3, "file_version", 0u);
					if (num != num2)
					{
						list.Add(dictionary2);
					}
				}
				else
				{
					list.Add(dictionary2);
				}
			}
		}
		return list;
	}

	private void OnFileListReceived (MenuState response)
	{
		List<object> list = this.FilterPathChanged(response.Items);
		if (list != null && list.Count > 0)
		{
			// Title becomes the download base path and Count the download version.
			this.StartDownload(response.Title, response.Count, list);
		}
		else
		{
			// Nothing needs downloading, so the version update and completion run at once.
			this.UpdateUserVersion(response.Count);
		}
	}
	
	public void StartDownloadFromCache (CompleteCallback onComplete, DownloadOperator.ProgressCallback onProgress, DownloadMode mode = DownloadMode.Normal) {
		this.completeCallback = onComplete;
		this.progressCallback = onProgress;
		this.downloadMode = mode;
		this.LoadDllList(delegate
		{
			this.RequestFileList();
		});
	}

	private void RequestFileList () {
		Hashtable hashtable = new Hashtable();
		hashtable ["userID"] = GameDataHub.UserId;
		hashtable ["masterVersion"] = GameDataHub.MaxSlots;
		hashtable ["deviceCd"] = AppStrings.RuntimeCode;
		hashtable ["downloadType"] = (int)this.downloadMode;
		// The failure handler returns RetryFileList's iterator. The request is only re-sent when
		// that iterator is first advanced.
		Api.Request("download/fileList", hashtable, res => {
			OnFileListReceived(new MenuState(res));
		}, () => {
			return this.RetryFileList();
		});
	}

	private void UpdateUserVersion (int downloadVersion) {
		// Voice mode never reports a version to the server; it completes directly.
		if (this.downloadMode == DownloadMode.Voice) {
			this.CompleteDownload ();
			return;
		}

		Hashtable hashtable = new Hashtable ();
		hashtable ["userID"] = GameDataHub.UserId;
		hashtable ["masterVersion"] = GameDataHub.MaxSlots;
		hashtable ["downloadVersion"] = downloadVersion;
		hashtable ["downloadType"] = (int)this.downloadMode;
		Api.Request ("download/userUpdate", hashtable, delegate(object response) {
			this.OnUserUpdated (response);
		}, () => {
			return this.RetryUserUpdate (downloadVersion);
		});
	}

	/// <summary>
	/// The body runs only when the iterator is stepped, which re-issues the whole request with the
	/// current mode.
	/// </summary>
	private IEnumerator RetryFileList () {
		this.RequestFileList ();
		yield break;
	}

	private IEnumerator RetryUserUpdate (int downloadVersion) {
		this.UpdateUserVersion (downloadVersion);
		yield break;
	}

	private void OnUserUpdated (object response) {
		this.CompleteDownload ();
	}

	private void StartDownload (string basePath, int downloadVersion, List<object> fileList)
	{
		// Passed as the last argument of DownloadStart. It is 5 by default and 1 in Short mode.
		int num = 5;
		// Only Short, not Short2 to Short4, shows the loading gauge from zero and turns on the
		// touch guard.
		if (downloadMode == DownloadMode.Short)
		{
			ScreenManager.LoadingScreen.AddCount();
			ScreenManager.LoadingScreen.ShowGauge();
			ScreenManager.LoadingScreen.GaugeValue = 0f;
			ScreenManager.TouchGuardEnabled = true;
			num = 1;
		}
		GameObject gameObject = new GameObject();
		gameObject.name = "DownloadOperator";
		// Keeps the operator alive across scene loads. OnDownloadFinished destroys it.
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		downloadOperator = gameObject.AddComponent<DownloadOperator>();
		downloadOperator.DownloadStart(basePath, downloadVersion, OnDownloadFinished, progressCallback, OnFileDownloaded, fileList,false, num);
	}
	
	private void CompleteDownload () {
		// Always reports true. Short to Short4 additionally send a tracking event carrying the
		// mode's name.
		this.completeCallback (true);
		switch (this.downloadMode) {
		case DownloadMode.Short:
		case DownloadMode.Short2:
		case DownloadMode.Short3:
		case DownloadMode.Short4:
			AppsFlyerTracker.TrackPurchaseAlternate (AppsFlyerTracker.TrackingEvent.af_patchdl, this.downloadMode.ToString ());
			break;
		}
	}

	/// <summary>
	/// These getter and setter pairs all read or replace the same entries reference without
	/// copying. A map returned here stops reflecting the manifest once ParseDllList assigns a new
	/// one.
	/// </summary>
	public Dictionary<string, object> GetEntryMap () {
		return this.entries;
	}

	public void SetEntryMap (Dictionary<string, object> fileList) {
		this.entries = fileList;
	}

	public Dictionary<string, object> GetEntries () {
		return this.entries;
	}

	public void ReplaceEntries (Dictionary<string, object> fileList) {
		this.entries = fileList;
	}

	public Dictionary<string, object> GetDownloadedEntries () {
		return this.entries;
	}

	public void SetEntriesFromDict (Dictionary<string, object> fileList) {
		this.entries = fileList;
	}

	public Dictionary<string, object> GetEntryDictionary () {
		return this.entries;
	}

	public void AssignEntries (Dictionary<string, object> fileList) {
		this.entries = fileList;
	}

	public Dictionary<string, object> GetCachedEntries () {
		return this.entries;
	}

	public bool HasDllList () {
		string path = System.IO.Path.Combine (GameHelper.DllListCachePath, AssetDownloader.DllListFileName);
		return TransferHelper.PathExists (path);
	}

	/// <summary>
	/// Rewrites the whole file from the current map, one JSON line per entry. This drops duplicate
	/// lines that appends left behind. On a write error, onError receives the given fileEntry.
	/// </summary>
	public void SendNewlineRequest (Dictionary<string, object> fileEntry, Action onSuccess, Action<object> onError) {
		string text = string.Empty;
		foreach (object obj in this.entries.Values) {
			Dictionary<string, object> dictionary = (Dictionary<string, object>)obj;
			text = text + Json.Serialize(dictionary) + "\n";
		}
		GameHelper.CreateCacheFolder (DllListFolderName);
		string path = DllListPath;
		this.OnDllListWritten (path);
		TransferHelper.DispatchWithOptions (path, delegate (FileHelper.IFileWriter writer) {
			writer.Write16(text);
		}, delegate(FileHelper.FileError error) {
			onError(fileEntry);
		}, delegate {
			onSuccess();
		}, true, false, false);
	}

	private void OnDllListWritten (string path) {
	}

	/// <summary>
	/// Splits on '\n' and skips empty lines, lines that do not deserialize to an object, and
	/// objects without "path". Later lines overwrite earlier ones with the same path.
	/// </summary>
	private void ParseDllList (string text) {
		this.entries = new Dictionary<string, object> ();
		string[] array = text.Split("\n".ToCharArray());
		for (int i = 0; i < array.Length; i++) {
			if (!string.IsNullOrEmpty (array [i])) {
				Dictionary<string, object> dictionary = Json.Deserialize (array [i]) as Dictionary<string, object>;
				if (dictionary != null && dictionary.ContainsKey ("path")) {
					string key = ParamReader.GetValue<string>(dictionary, "path", null);
					this.entries [key] = dictionary;
				}
			}
		}
	}

	public static string DllListPath {
		get {
			return System.IO.Path.Combine (GameHelper.DllListCachePath, AssetDownloader.DllListFileName);
		}
	}

	/// <summary>
	/// Sent to the server as downloadType using the enum's integer value, from Normal as 0 to Voice
	/// as 5.
	/// </summary>
	public enum DownloadMode
	{
		Normal,
		Short,
		Short2,
		Short3,
		Short4,
		Voice,
	}
}
