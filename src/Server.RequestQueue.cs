/*
 * Queues outgoing server requests on Server components and builds the query and signed parameter
 * strings sent with them. Each Request or Enqueue method picks a target server, which is either
 * the shared lazily created instance or a new per-call GameObject added to activeInstances. It
 * packs its arguments into a RequestEntry, pushes it onto that server's pendingRequests, and
 * starts DownloadRoutine there only when that server's processingCoroutine is null. The URL and
 * signature builders share the static signingKey, which SetSaltValue, SetSigningKey2, SetHash and
 * SetSigningSalt overwrite. The count methods add the shared queue to every queue in
 * activeInstances.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class Server : MonoBehaviour
{
	/// <summary>
	/// Key appended to the joined parameter values before hashing in ComputeSignature,
	/// ComputeUnionSignature and BuildUserBootUrl. It must be set before a signed string is built,
	/// because strings made earlier keep the old key.
	/// </summary>
	private static string signingKey = "YOUR_SIGNING_KEY";

	/// <summary>
	/// Created on first use by whichever enqueue method runs first with useSharedInstance true, so
	/// that method's name is the one the GameObject gets. Every later shared call, from any method,
	/// reuses this server.
	/// </summary>
	private static Server instance = null;

	/// <summary>
	/// Holds servers created for calls with useSharedInstance false. Each such call adds one, and
	/// the pending-count methods sum over this list.
	/// </summary>
	private static List<Server> activeInstances = new List<Server>();

	private static string cachedQuery = string.Empty;

	/// <summary>
	/// POSTでURLにパラメータを添付できないことも珍しくないのでGET用の処理
	/// </summary>
	/// <param name="url">接続先URL</param>
	/// <param name="formData">接続先URLのパラメータ</param>
	public static string DirectParameterAdd(string url, System.Collections.Hashtable formData)
	{
		string text = string.Empty;
		// The first pair gets '?' and each later pair gets '&'. Keys and values go in through
		// ToString without escaping, so a value containing '&' or '=' changes the query.
		bool flag = true;
		// Example: url /api with a=1 and b=2 yields /api?a=1&b=2 or /api?b=2&a=1, since Hashtable
		// enumeration order is not fixed. An empty table returns url unchanged, and a null table
		// throws at the foreach.
		foreach (DictionaryEntry item in formData)
		{
			string string_ = text;
			text = string_ + ((!flag) ? "&" : "?") + item.Key.ToString() + "=" + item.Value.ToString();
			flag = false;
		}
		return url + text;
	}

	/// <summary>
	/// 外部からサーバーリクエストを行う
	/// </summary>
	/// <param name="url">リクエスト先のURL</param>
	/// <param name="formData">パラメータ群</param>
	public static void Request(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			// The null test uses Unity's overloaded equality, so a destroyed shared server also
			// counts as missing and is replaced by a new one.
			if (null == instance)
			{
				GameObject gameObject = new GameObject("Server");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			// Non-shared path: each call gets one new hidden GameObject, tracked in
			// activeInstances so the pending counts see its queue.
			GameObject gameObject2 = new GameObject("Server_" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		// A null formData becomes an empty table, so the queued entry never carries a null
		// FormData.
		requestEntry.FormData = ((formData != null) ? formData : new System.Collections.Hashtable());
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWwwComplete = onWwwComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		// Request leaves UseWebRequest false, as do EnqueueWwwRequestTransient and
		// EnqueueWebRequestTransient; the other enqueue methods here set it true.
		requestEntry.UseWebRequest = false;
		RequestEntry item = requestEntry;
		// The entry is queued before the coroutine check, so a call made while a routine runs only
		// adds to the queue. DownloadRoutine itself is handed an empty default entry, and the real
		// request goes only into pendingRequests.
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.DownloadRoutine(default(RequestEntry)));
		}
	}

	/// <summary>
	/// DownloadRoutine runs on this server, so it works on this instance's queue. All the
	/// Create*Enumerator methods that return DownloadRoutine are built the same way.
	/// </summary>
	private IEnumerator CreateNextRequestEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	/// <summary>
	/// Calls OnResponseCode with the entry's Priority value, not with a response status, and skips
	/// a null callback. InvokeCallback, FireCallback and RaiseSuccess do exactly the same.
	/// </summary>
	private static void NotifyCompletion(RequestEntry entry)
	{
		if (entry.OnResponseCode != null)
		{
			entry.OnResponseCode(entry.Priority);
		}
	}

	/// <summary>
	/// Forwards to EnqueueWwwRequestVisible with a null progress callback. When useSharedInstance
	/// is false, the new server therefore stays visible in the hierarchy.
	/// </summary>
	public static void EnqueueVisibleWwwRequest(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		EnqueueWwwRequestVisible(url, formData, onResponseCode, onWwwComplete, null, nextStep, isOptional, priority, useSharedInstance, instanceSuffix);
	}

	/// <summary>
	/// Each call returns a new DelayedResultRoutine, as do CreateResultEnumerator and
	/// CreateFinishEnumerator.
	/// </summary>
	private IEnumerator CreateDelayEnumerator()
	{
		return new DelayedResultRoutine();
	}

	/// <summary>
	/// Unity runs Awake inside AddComponent on an active GameObject, so the queue already exists
	/// when the enqueue methods push onto it right after creating the server. DontDestroyOnLoad
	/// keeps the server and its queue across scene loads.
	/// </summary>
	private void Awake()
	{
		pendingRequests = new Queue<RequestEntry>();
		processingCoroutine = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Follows the same steps as Request, except that the entry has UseWebRequest true and the
	/// routine is started through CreateStartEnumerator.
	/// </summary>
	public static void EnqueueWwwRequest(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("achieveType");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("FriendListMenu" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = ((formData != null) ? formData : new System.Collections.Hashtable());
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWwwComplete = onWwwComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		requestEntry.UseWebRequest = true;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateStartEnumerator());
		}
	}

	private static void InvokeCallback(RequestEntry entry)
	{
		if (entry.OnResponseCode != null)
		{
			entry.OnResponseCode(entry.Priority);
		}
	}

	/// <summary>
	/// Forwards to EnqueueWwwRequestWithData with a null progress callback.
	/// </summary>
	public static void EnqueueWwwRequestDefault(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		EnqueueWwwRequestWithData(url, formData, onResponseCode, onWwwComplete, null, nextStep, isOptional, priority, useSharedInstance, instanceSuffix);
	}

	private static void FireCallback(RequestEntry entry)
	{
		if (entry.OnResponseCode != null)
		{
			entry.OnResponseCode(entry.Priority);
		}
	}

	/// <summary>
	/// Replacing the queue drops every entry still pending on this server. Setting
	/// processingCoroutine to null does not stop a routine that is already running, so a later
	/// enqueue starts a new one regardless.
	/// </summary>
	private void InitQueueState()
	{
		pendingRequests = new Queue<RequestEntry>();
		processingCoroutine = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Does the same as Awake and InitQueueState; ResetRequestQueue and InitializeQueue are
	/// identical too.
	/// </summary>
	private void ResetQueue()
	{
		pendingRequests = new Queue<RequestEntry>();
		processingCoroutine = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Replaces signingKey for all later signatures; SetSigningKey2, SetHash and SetSigningSalt do
	/// exactly the same.
	/// </summary>
	public static void SetSaltValue(string value)
	{
		signingKey = value;
	}

	private static string ComputeSignature(System.Collections.Hashtable formData)
	{
		string text = string.Empty;
		// flag is never set true, so TokenBeta goes before every pair, the first one included, and
		// before the trailing hash pair.
		bool flag = false;
		string text2 = string.Empty;
		foreach (DictionaryEntry item in formData)
		{
			string string_ = text;
			text = string_ + (flag ? string.Empty : GameHelper.TokenBeta) + item.Key.ToString() + GameHelper.TokenAlpha + item.Value.ToString();
			// Values are joined with no separator in the same loop pass that builds the pairs, so
			// the hashed string follows the same Hashtable order as the text. Example: pairs a=1
			// and b=2 give TokenBeta a TokenAlpha 1 TokenBeta b TokenAlpha 2, and the hash input
			// is "12" followed by signingKey.
			text2 += item.Value.ToString();
			flag = false;
		}
		// Appends one more pair keyed "back", holding HashString of the joined values plus
		// signingKey. An empty table still yields this pair, hashed over signingKey alone, and the
		// whole string then goes through GameHelper.EncryptText.
		text = text + (flag ? string.Empty : GameHelper.TokenBeta) + "back" + GameHelper.TokenAlpha + GameHelper.HashString(text2 + signingKey);
		return GameHelper.EncryptText(text);
	}

	public static void SetSigningKey2(string value)
	{
		signingKey = value;
	}

	/// <summary>
	/// Forwards to EnqueueWwwRequestUntracked with a null progress callback; EnqueueWwwRequestBasic
	/// does the same.
	/// </summary>
	public static void EnqueueWwwRequestSimple(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		EnqueueWwwRequestUntracked(url, formData, onResponseCode, onWwwComplete, null, nextStep, isOptional, priority, useSharedInstance, instanceSuffix);
	}

	private static void RaiseSuccess(RequestEntry entry)
	{
		if (entry.OnResponseCode != null)
		{
			entry.OnResponseCode(entry.Priority);
		}
	}

	private IEnumerator CreateResultEnumerator()
	{
		DelayedResultRoutine hk_ = new DelayedResultRoutine();
		return hk_;
	}

	private IEnumerator CreateRetryDrainEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	private IEnumerator CreateBatchDrainEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	private IEnumerator CreateDrainEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	public static void EnqueueWwwRequestVisible(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("skinshipPoint2");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("mst_chara_id" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			// hideFlags None leaves this per-call server visible in the hierarchy, unlike the
			// hidden variants, but it is still added to activeInstances.
			gameObject2.hideFlags = HideFlags.None;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = ((formData != null) ? formData : new System.Collections.Hashtable());
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWwwComplete = onWwwComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		requestEntry.UseWebRequest = true;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateHandleEnumerator());
		}
	}

	private IEnumerator CreateHandleEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	private IEnumerator CreateStartEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	public static void EnqueueWwwRequestTransient(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("s");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("next" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = ((formData != null) ? formData : new System.Collections.Hashtable());
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWwwComplete = onWwwComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		// Like Request, this variant leaves UseWebRequest false. It starts the routine through
		// CreateNextRequestEnumerator.
		requestEntry.UseWebRequest = false;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateNextRequestEnumerator());
		}
	}

	public static void EnqueueWebRequestPersistent(string url, System.Action<uint> onResponseCode, Action<UnityEngine.Networking.UnityWebRequest> onWebRequestComplete, System.Action<UnityEngine.WWW> onProgress, System.Func<string, System.Collections.IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("title");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("android.os.StatFs" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			// This variant's per-call server is also visible, with hideFlags None.
			gameObject2.hideFlags = HideFlags.None;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		// The UnityWebRequest variants take no formData, so the entry always carries an empty
		// table. Their completion callback goes into OnWebRequestComplete, while OnWwwComplete
		// stays null from the default entry.
		requestEntry.FormData = new System.Collections.Hashtable();
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWebRequestComplete = onWebRequestComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		requestEntry.UseWebRequest = true;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateWaitEnumerator());
		}
	}

	public static void EnqueueWebRequestTransient(string url, System.Action<uint> onResponseCode, Action<UnityEngine.Networking.UnityWebRequest> onWebRequestComplete, System.Action<UnityEngine.WWW> onProgress, System.Func<string, System.Collections.IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("unionSelectIndex");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("cad_ribbon_{0}" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = new System.Collections.Hashtable();
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWebRequestComplete = onWebRequestComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		// In this variant UseWebRequest stays false, the per-call server is hidden, and
		// DownloadRoutine is started directly.
		requestEntry.UseWebRequest = false;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.DownloadRoutine(default(RequestEntry)));
		}
	}

	public static void EnqueueWebRequest(string url, System.Action<uint> onResponseCode, Action<UnityEngine.Networking.UnityWebRequest> onWebRequestComplete, System.Action<UnityEngine.WWW> onProgress, System.Func<string, System.Collections.IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("common_week_thursday");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("tutorial/tutorial_pop_1" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = new System.Collections.Hashtable();
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWebRequestComplete = onWebRequestComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		// Matches EnqueueWebRequestPersistent, except that a per-call server is hidden and the
		// routine starts through CreateStartEnumerator.
		requestEntry.UseWebRequest = true;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateStartEnumerator());
		}
	}

	public static void EnqueueWwwRequestHidden(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		Server server;
		if (useSharedInstance)
		{
			if (null == instance)
			{
				GameObject gameObject = new GameObject("mode");
				instance = gameObject.AddComponent<Server>();
			}
			server = instance;
		}
		else
		{
			GameObject gameObject2 = new GameObject("/webview/tos/shikin.html" + instanceSuffix);
			server = gameObject2.AddComponent<Server>();
			gameObject2.hideFlags = HideFlags.HideInHierarchy;
			activeInstances.Add(server);
		}
		RequestEntry requestEntry = default(RequestEntry);
		requestEntry.Url = url;
		requestEntry.FormData = ((formData != null) ? formData : new System.Collections.Hashtable());
		requestEntry.OnResponseCode = onResponseCode;
		requestEntry.OnWwwComplete = onWwwComplete;
		requestEntry.OnWwwProgress = onProgress;
		requestEntry.NextStep = nextStep;
		requestEntry.IsOptional = isOptional;
		requestEntry.Priority = priority;
		// Hidden variant with UseWebRequest true. It starts the routine through
		// CreateRetryEnumerator, which also returns DownloadRoutine.
		requestEntry.UseWebRequest = true;
		RequestEntry item = requestEntry;
		server.pendingRequests.Enqueue(item);
		if (null == server.processingCoroutine)
		{
			server.processingCoroutine = server.StartCoroutine(server.CreateRetryEnumerator());
		}
	}

	private void ResetRequestQueue()
	{
		pendingRequests = new Queue<RequestEntry>();
		processingCoroutine = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void InitializeQueue()
	{
		pendingRequests = new Queue<RequestEntry>();
		processingCoroutine = null;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Built the same way as ComputeSignature, except that the appended hash pair uses the key
	/// "mstUnionID". The hash input is still the joined values plus signingKey, and the result is
	/// encrypted with EncryptText.
	/// </summary>
	private static string ComputeUnionSignature(System.Collections.Hashtable formData)
	{
		string text = string.Empty;
		bool flag = false;
		string text2 = string.Empty;
		foreach (DictionaryEntry item in formData)
		{
			string string_ = text;
			text = string_ + (flag ? string.Empty : GameHelper.TokenBeta) + item.Key.ToString() + GameHelper.TokenAlpha + item.Value.ToString();
			text2 += item.Value.ToString();
			flag = false;
		}
		text = text + (flag ? string.Empty : GameHelper.TokenBeta) + "mstUnionID" + GameHelper.TokenAlpha + GameHelper.HashString(text2 + signingKey);
		return GameHelper.EncryptText(text);
	}

	private IEnumerator CreateWaitEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	private IEnumerator CreateRetryEnumerator()
	{
		return DownloadRoutine(default(RequestEntry));
	}

	public static string BuildUserBootUrl(string baseUrl, System.Collections.Hashtable formData)
	{
		string text = string.Empty;
		bool flag = false;
		string text2 = string.Empty;
		foreach (DictionaryEntry item in formData)
		{
			string string_ = text;
			// Each pair is written as separator literal, key, fixed literal, value. Because flag
			// stays false, the second separator literal precedes every pair.
			text = string_ + (flag ? "common_item_count_ko" : "com_btn_m_off_red") + item.Key.ToString() + "userID" + item.Value.ToString();
			text2 += item.Value.ToString();
			flag = false;
		}
		// The hash of the joined values plus signingKey follows the "Boot" literal. The result is
		// added to baseUrl as is, with no EncryptText step and no escaping. Example: values 1 and
		// 2 hash "12" followed by signingKey.
		text = text + (flag ? string.Empty : "beforeMaxFollow") + "Boot" + GameHelper.HashString(text2 + signingKey);
		return baseUrl + text;
	}

	public static string BuildRedirectUrl(string baseUrl, System.Collections.Hashtable formData)
	{
		// The parameter part is the encrypted ComputeSignature string, placed after a literal
		// prefix and appended to baseUrl.
		string text = ComputeSignature(formData);
		string text2 = "redirect_uri" + text;
		return baseUrl + text2;
	}

	public static string BuildCardStoryUrl(string baseUrl, System.Collections.Hashtable formData)
	{
		// Same shape as BuildRedirectUrl, but the parameter string comes from EncryptQueryParams.
		string text = EncryptQueryParams(formData);
		string text2 = "cardstory_story_title" + text;
		return baseUrl + text2;
	}

	public static string BuildUkeyQuery(string url, System.Collections.Hashtable formData)
	{
		string text = string.Empty;
		// flag starts true here, so the first pair gets the first literal and each later pair gets
		// "00", with key and value joined by a fixed literal. With no entries, url comes back
		// unchanged.
		bool flag = true;
		foreach (DictionaryEntry item in formData)
		{
			string string_ = text;
			text = string_ + (flag ? "img_fontact_{0:D2}" : "00") + item.Key.ToString() + "ukey : " + item.Value.ToString();
			flag = false;
		}
		return url + text;
	}

	public static void EnqueueWwwRequestBasic(string url, System.Collections.Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceSuffix = "")
	{
		EnqueueWwwRequestUntracked(url, formData, onResponseCode, onWwwComplete, null, nextStep, isOptional, priority, useSharedInstance, instanceSuffix);
	}

	private IEnumerator CreateFinishEnumerator()
	{
		DelayedResultRoutine hk_ = new DelayedResultRoutine();
		return hk_;
	}

	/// <summary>
	/// Adds the shared queue length to the lengths of every queue in activeInstances. When no
	/// shared instance exists, the shared part counts as 0. Example: no shared instance and two
	/// extra queues of 2 and 3 gives 5.
	/// </summary>
	public static int GetPendingCount2()
	{
		// The null test uses Unity's overloaded equality, so a destroyed shared server contributes
		// 0.
		int num = (null == instance) ? 0 : instance.pendingRequests.Count;
		int num2 = 0;
		foreach (Server item in activeInstances)
		{
			num2 += item.pendingRequests.Count;
		}
		return num + num2;
	}

	/// <summary>
	/// Both the shared part and the running sum for activeInstances start at 0. Example: a shared
	/// queue of 2 and one extra queue of 3 gives 2 + 3 = 5.
	/// </summary>
	public static int GetTotalPendingCount2()
	{
		int num = (null == instance) ? 0 : instance.pendingRequests.Count;
		int num2 = 0;
		foreach (Server item in activeInstances)
		{
			num2 += item.pendingRequests.Count;
		}
		return num + num2;
	}

	/// <summary>
	/// The shared part is 0 when there is no shared instance, and the sum for activeInstances
	/// starts at 0. With nothing queued anywhere this returns 0.
	/// </summary>
	public static int GetActivePendingCount()
	{
		int num = (null == instance) ? 0 : instance.pendingRequests.Count;
		int num2 = 0;
		foreach (Server item in activeInstances)
		{
			num2 += item.pendingRequests.Count;
		}
		return num + num2;
	}

	/// <summary>
	/// Computes the same sum as GetPendingCount2, GetTotalPendingCount2 and GetActivePendingCount:
	/// the shared queue length, or 0 without a shared server, plus every queue in activeInstances.
	/// </summary>
	public static int GetInstancePendingCount()
	{
		int num = (null == instance) ? 0 : instance.pendingRequests.Count;
		int num2 = 0;
		foreach (Server item in activeInstances)
		{
			num2 += item.pendingRequests.Count;
		}
		return num + num2;
	}

	/// <summary>
	/// Another setter for signingKey, identical in effect to SetSaltValue.
	/// </summary>
	public static void SetHash(string value)
	{
		signingKey = value;
	}

	/// <summary>
	/// Also overwrites signingKey, exactly as SetSaltValue and SetHash do.
	/// </summary>
	public static void SetSigningSalt(string value)
	{
		signingKey = value;
	}
}
