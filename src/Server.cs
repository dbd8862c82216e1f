/*
 * Queues network requests on Server MonoBehaviours and builds the signed URLs they are sent to.
 * The enqueue methods pick a target Server: either one shared instance, created on first use, or a
 * new GameObject made for that call and tracked in activeInstances. They put a RequestEntry into
 * that server's pendingRequests queue and start a processing coroutine only when none has been
 * started. The pending-count members add up all those queues. The URL builders add either a plain
 * query with an "h" hash of the values and signingKey, an encrypted "p" parameter, or a fixed
 * segment plus ComputeUnionSignature, so a signing key set later only affects URLs built
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Networking;


public partial class Server : MonoBehaviour
{
    private const float retryDelay = 15f;
    /// <summary>
    /// FIFO queue of work for this Server. Each enqueue method adds to it right after AddComponent,
    /// so the queue must already exist once the component has been added. The pending-count members
    /// read its Count.
    /// </summary>
    private Queue<RequestEntry> pendingRequests;
    /// <summary>
    /// Non-null once a processing coroutine has been started on this Server. The enqueue methods
    /// test it so a second request joins the existing queue instead of starting another coroutine.
    /// </summary>
    private Coroutine processingCoroutine;
    
    /// <summary>
    /// Builds requestUrl + "?p=" + the encrypted parameter string, so requestUrl must not already
    /// carry a query. For example, "api/login" becomes "api/login?p=" followed by the output of
    /// EncryptQueryParams.
    /// </summary>
    public static string WebParameterAdd(string requestUrl, Hashtable webParam)
    {
        string str = EncryptQueryParams(webParam);
        string param = "?p=" + str;
        return requestUrl + param;
    }

    /// <summary>
    /// Nothing is put between requestUrl and the segment, so requestUrl must end with whatever
    /// separator the path needs; "base/" gives "base/itemList" followed by the signature.
    /// </summary>
    public static string BuildItemListPath(string requestUrl, Hashtable webParam)
    {
        string parameterPath = ComputeUnionSignature(webParam);
        string str6 = "itemList" + parameterPath;
        return requestUrl + str6;
    }

    /// <summary>
    /// Plain-text variant of the signed query. For example, the table {a:1, b:2} gives
    /// "?a=1&amp;b=2&amp;h=" plus HashString("12" + signingKey). Hashtable enumeration order is not
    /// defined, but the query and the hashed value string are built in the same pass, so they stay
    /// in the same order. A null key or value throws on ToString.
    /// </summary>
    public static string WebParameterNoEncryptAdd(string requestUrl, Hashtable webParam)
    {
        string param = string.Empty;
        bool flag = true;
        string plainParam = string.Empty;
        foreach (DictionaryEntry entry in webParam)
        {
            string str3 = param;
            param = str3 + (!flag ? "&" : "?") + entry.Key.ToString() + "=" + entry.Value.ToString();
            // Only the values go into the hash input, with no separators, so {a:"1", b:"23"} and
            // {a:"12", b:"3"} hash the same text.
            plainParam = plainParam + entry.Value.ToString();
            flag = false;
        }
        // The "h" hash covers the values plus the signing key. With an empty table the result is
        // just "?h=…", because the flag is still true.
        param = param + (!flag ? "&" : "?") + "h=" + GameHelper.HashString(plainParam + signingKey);
        return requestUrl + param;
    }

    /// <summary>
    /// Enqueues a UnityWebRequest-style entry with an empty form and starts DownloadRoutine if this
    /// server has none running. With useSharedInstance false, every call makes a new hidden
    /// GameObject, so that server's queue holds just this one entry and gets its own coroutine.
    /// </summary>
    public static void RequestDownload(string path, Action<uint> onResponseCode, Action<UnityWebRequest> onWebRequestComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            // UnityEngine.Object's == also treats a destroyed component as null, so a destroyed
            // shared instance is replaced here.
            if (null == instance)
            {
                GameObject obj2 = new GameObject("Server");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("Server_" + instanceName);
            server = target.AddComponent<Server>();
            // HideInHierarchy keeps these per-call objects out of the Hierarchy view; they still
            // run normally.
            target.hideFlags = HideFlags.HideInHierarchy;
            // Registering the server here is what lets the pending-count members include its
            // queue.
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = path;
        item.FormData = new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWebRequestComplete = onWebRequestComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = true;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            // The routine receives default(RequestEntry), not this item; the item is reached
            // through pendingRequests.
            server.processingCoroutine = server.StartCoroutine(server.DownloadRoutine(default(RequestEntry)));
        }
    }

    /// <summary>
    /// Same scheme as BuildItemListPath with a different fixed segment: requestUrl, then the
    /// literal, then ComputeUnionSignature(webParam), with no separator added.
    /// </summary>
    public static string BuildHashedPath(string requestUrl, Hashtable webParam)
    {
        string parameterPath = ComputeUnionSignature(webParam);
        string str6 = "data_takeover_popup_data_set_btn" + parameterPath;
        return requestUrl + str6;
    }

    /// <summary>
    /// Sum of the shared instance's queue (0 when it is missing or destroyed) and every tracked
    /// per-call server's queue. For example, 2 queued on the shared instance plus two extra servers
    /// holding 1 each gives 4.
    /// </summary>
    public static int TotalPendingRequests
    {
        get
        {
            int count = (null == instance) ? 0 : instance.pendingRequests.Count;
            int num2 = 0;
            foreach (Server server2 in activeInstances)
            {
                num2 += server2.pendingRequests.Count;
            }
            return (count + num2);
        }
    }

    /// <summary>
    /// Calls OnResponseCode with the entry's Priority value when a callback is set; a null callback
    /// is skipped. The other InvokeCompletion methods do the same thing.
    /// </summary>
    private static void InvokeCompletionThird(RequestEntry entry)
    {
        if (null != entry.OnResponseCode)
        {
            entry.OnResponseCode(entry.Priority);
        }
    }

    private static void InvokeCompletionSecond(RequestEntry entry)
    {
        if (null != entry.OnResponseCode)
        {
            entry.OnResponseCode(entry.Priority);
        }
    }

    private static void InvokeCompletionFourth(RequestEntry entry)
    {
        if (null != entry.OnResponseCode)
        {
            entry.OnResponseCode(entry.Priority);
        }
    }

    /// <summary>
    /// Gives the same total as TotalPendingRequests, and is computed the same way.
    /// </summary>
    public static int GetPendingCountWithCurrent()
    {
        int count = (null == instance) ? 0 : instance.pendingRequests.Count;
        int num2 = 0;
        foreach (Server server2 in activeInstances)
        {
            num2 += server2.pendingRequests.Count;
        }
        return (count + num2);
    }

    /// <summary>
    /// Like RequestDownload, but it marks the entry with UseWebRequest false and drives the queue
    /// with CreateWaitEnumerator. Any form data is left as an empty table.
    /// </summary>
    public static void EnqueueWebRequestUntracked(string url, Action<uint> onResponseCode, Action<UnityWebRequest> onWebRequestComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject("option_gameoption_section_notice_BP");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("followers" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.HideInHierarchy;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        item.FormData = new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWebRequestComplete = onWebRequestComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = false;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            // The coroutine is started only when none exists; later calls to any enqueue method on
            // this server just add to the queue.
            server.processingCoroutine = server.StartCoroutine(server.CreateWaitEnumerator());
        }
    }

    /// <summary>
    /// Runs DownloadRoutine with default(RequestEntry) as its argument; queued entries stay in
    /// pendingRequests.
    /// </summary>
    private IEnumerator CreateSendEnumerator()
    {
        return DownloadRoutine(default(RequestEntry));
    }

    /// <summary>
    /// DebuggerHidden makes the debugger step over this method.
    /// </summary>
    [DebuggerHidden]
    private IEnumerator CreateWaitEnumerator2()
    {
        // Returns a new DelayedResultRoutine object directly as the enumerator.
        DelayedResultRoutine iterator1 = new DelayedResultRoutine();
        return iterator1;
    }

    /// <summary>
    /// requestUrl + "normal" + ComputeUnionSignature(webParam), with no separator added between
    /// them.
    /// </summary>
    public static string BuildNormalPath(string requestUrl, Hashtable webParam)
    {
        string parameterPath = ComputeUnionSignature(webParam);
        string str6 = "normal" + parameterPath;
        return requestUrl + str6;
    }

    private IEnumerator CreateRetryEnumerator2()
    {
        return DownloadRoutine(default(RequestEntry));
    }

    /// <summary>
    /// Forwards to the longer overload, passing null for the extra callback between onWwwComplete
    /// and nextStep and keeping every other argument.
    /// </summary>
    public static void Request(string url, Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Request(url, formData, onResponseCode, onWwwComplete, null, nextStep, isOptional, priority, useSharedInstance, instanceName);
    }

    /// <summary>
    /// Gives the component a fresh empty queue and no coroutine, and marks its GameObject with
    /// DontDestroyOnLoad so queued work survives scene changes. The other Initialize methods shown
    /// do exactly the same.
    /// </summary>
    private void InitializeAsPersistent()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    private static void InvokeCompletionFirst(RequestEntry entry)
    {
        if (null != entry.OnResponseCode)
        {
            entry.OnResponseCode(entry.Priority);
        }
    }

    /// <summary>
    /// Same flow as RequestDownload, but the per-call GameObject keeps HideFlags.None, so it shows
    /// in the Hierarchy, and the queue is driven by CreateRetryEnumerator.
    /// </summary>
    public static void EnqueueWebRequestTracked(string url, Action<uint> onResponseCode, Action<UnityWebRequest> onWebRequestComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject("appIdToken");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("img_thum_{0:D2}" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.None;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        item.FormData = new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWebRequestComplete = onWebRequestComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = true;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            server.processingCoroutine = server.StartCoroutine(server.CreateRetryEnumerator());
        }
    }

    private void InitializeSharedState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    [DebuggerHidden]
    private IEnumerator CreateFlushEnumerator()
    {
        return DownloadRoutine(default(RequestEntry));
    }

    private void InitializeInstanceState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    private void InitializeCoreState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    private void InitializeDefaultState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    /// <summary>
    /// Same total as TotalPendingRequests: shared queue (or 0) plus each entry of activeInstances.
    /// </summary>
    public static int GetTotalPendingCount()
    {
        int count = (null == instance) ? 0 : instance.pendingRequests.Count;
        int num2 = 0;
        foreach (Server server2 in activeInstances)
        {
            num2 += server2.pendingRequests.Count;
        }
        return (count + num2);
    }

    /// <summary>
    /// Builds key/value text with GameHelper.TokenAlpha between each key and value and
    /// GameHelper.TokenBeta between pairs. It then adds an "h" pair hashing the concatenated values
    /// plus signingKey, and passes the whole string to GameHelper.EncryptText. For an empty table
    /// the text is just the "h" pair, because the separator is only put in front of later pairs.
    /// </summary>
    private static string EncryptQueryParams(Hashtable webParam)
    {
        string str = string.Empty;
        bool flag = true;
        string plainParam = string.Empty;
        foreach (DictionaryEntry entry in webParam)
        {
            string str3 = str;
            str = str3 + (!flag ? GameHelper.TokenBeta : string.Empty) + entry.Key.ToString() + GameHelper.TokenAlpha + entry.Value.ToString();
            plainParam = plainParam + entry.Value.ToString();
            flag = false;
        }
        string str4 = str;
        str = str4 + (!flag ? GameHelper.TokenBeta : string.Empty) + "h" + GameHelper.TokenAlpha + GameHelper.HashString(plainParam + signingKey);
        return GameHelper.EncryptText(str);
    }

    private IEnumerator CreateUpdateEnumerator()
    {
        return DownloadRoutine(default(RequestEntry));
    }

    private IEnumerator CreatePollEnumerator()
    {
        return DownloadRoutine(default(RequestEntry));
    }

    public static int GetPendingCount()
    {
        int count = (null == instance) ? 0 : instance.pendingRequests.Count;
        int num2 = 0;
        foreach (Server server2 in activeInstances)
        {
            num2 += server2.pendingRequests.Count;
        }
        return (count + num2);
    }

    /// <summary>
    /// Same as RequestDownload apart from the GameObject names: it uses an empty form, sets
    /// UseWebRequest to true and starts DownloadRoutine directly.
    /// </summary>
    public static void EnqueueWebRequest2(string url, Action<uint> onResponseCode, Action<UnityWebRequest> onWebRequestComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject(".unity3d");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("selected_card_param" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.HideInHierarchy;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        item.FormData = new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWebRequestComplete = onWebRequestComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = true;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            server.processingCoroutine = server.StartCoroutine(server.DownloadRoutine(default(RequestEntry)));
        }
    }

    private void InitializeBaseState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    /// <summary>
    /// Replaces the static key mixed into every "h" hash. URLs built before the call keep the old
    /// hash. SetSigningKeyOverride writes the same field, so whichever runs last wins.
    /// </summary>
    public static void SetSigningKey(string key)
    {
        signingKey = key;
    }

    /// <summary>
    /// Takes caller form data (a null table becomes an empty one) and stores the completion
    /// callback in OnWwwComplete, not OnWebRequestComplete. The queue is driven by
    /// CreateHandleEnumerator, and the per-call GameObject stays visible in the Hierarchy.
    /// </summary>
    public static void EnqueueWwwRequest2(string url, Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject("id");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("card_nickname" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.None;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        // The caller's Hashtable is stored by reference, so later changes to it before the request
        // is processed are seen by the entry.
        item.FormData = (null != formData) ? formData : new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWwwComplete = onWwwComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = true;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            server.processingCoroutine = server.StartCoroutine(server.CreateHandleEnumerator());
        }
    }

    public static void SetSigningKeyOverride(string key)
    {
        signingKey = key;
    }

    private void InitializeRuntimeState()
    {
        pendingRequests = new Queue<RequestEntry>();
        processingCoroutine = null;
        DontDestroyOnLoad(base.gameObject);
    }

    /// <summary>
    /// Same as EnqueueWwwRequest2 except that the per-call GameObject is hidden and the queue is
    /// driven by CreateRetryEnumerator.
    /// </summary>
    public static void EnqueueWwwRequestWithData(string url, Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject("download_list.save");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("open_menu" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.HideInHierarchy;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        item.FormData = (null != formData) ? formData : new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWwwComplete = onWwwComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        item.UseWebRequest = true;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            server.processingCoroutine = server.StartCoroutine(server.CreateRetryEnumerator());
        }
    }

    /// <summary>
    /// Form-data variant with UseWebRequest false, driven by CreateWaitEnumerator like
    /// EnqueueWebRequestUntracked. A null formData becomes an empty table.
    /// </summary>
    public static void EnqueueWwwRequestUntracked(string url, Hashtable formData, Action<uint> onResponseCode, Action<WWW> onWwwComplete, Action<WWW> onWwwProgress, Func<string, IEnumerator> nextStep, bool isOptional, uint priority, bool useSharedInstance = true, string instanceName = "")
    {
        Server server = null;
        if (useSharedInstance)
        {
            if (null == instance)
            {
                GameObject obj2 = new GameObject("questListType");
                GameObject obj3 = obj2;
                instance = obj3.AddComponent<Server>();
            }
            server = instance;
        }
        else
        {
            GameObject target = new GameObject("followResultType" + instanceName);
            server = target.AddComponent<Server>();
            target.hideFlags = HideFlags.HideInHierarchy;
            activeInstances.Add(server);
        }
        RequestEntry item = new RequestEntry();
        item.Url = url;
        item.FormData = (null != formData) ? formData : new Hashtable();
        item.OnResponseCode = onResponseCode;
        item.OnWwwComplete = onWwwComplete;
        item.OnWwwProgress = onWwwProgress;
        item.NextStep = nextStep;
        item.IsOptional = isOptional;
        item.Priority = priority;
        // This is the only form-data enqueue method that marks its entry with UseWebRequest false.
        item.UseWebRequest = false;
        server.pendingRequests.Enqueue(item);
        if (null == server.processingCoroutine)
        {
            server.processingCoroutine = server.StartCoroutine(server.CreateWaitEnumerator());
        }
    }
}
