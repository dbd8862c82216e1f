/*
 * Represents one downloadable asset described by an options dictionary: it fetches the asset's
 * bytes through Server using numbered requests and writes them into a local cache folder. Request
 * ids come from lastRequestId and stay in pendingRequests until the release callback handed to
 * Server removes them. When a response arrives, the progress delta goes to the progress callback,
 * the raw bytes are kept in Bytes, and downloadedCallback fires. A separate Start call then stores
 * the finish and fail callbacks, rewrites DirectoryPath, may decrypt the bytes, and has
 * TransferHelper write them to the cache file. LoadIterator is the coroutine built for each
 * request; it fires requestStartedCallback on its first step.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class DownloadItem
{
    /// <summary>
    /// Kept as passed in; the constructor reads the "kind" and "path" entries from it.
    /// </summary>
    public Dictionary<string, object> Options;
    public int Index;
    public string BaseUrl;
    private int payloadKind;
    /// <summary>
    /// Relative download path.
    /// </summary>
    private string relativePath;
    /// <summary>
    /// Directory part of relativePath. The Save methods overwrite it with a stripped copy, so after
    /// a save it no longer matches relativePath. It is null when the options have no path, and
    /// every Contains check below then throws NullReferenceException.
    /// </summary>
    public string DirectoryPath;
    public string FileName;
    private Action<DownloadItem> downloadedCallback;
    private Action<float> progressCallback;
    private Action<DownloadItem> requestStartedCallback;
    public string Text;
    /// <summary>
    /// Holds a response until a writer callback writes it and sets it back to null; the Save
    /// methods treat null as nothing to write.
    /// </summary>
    public byte[] Bytes;
    private Action<DownloadItem> finishedCallback;
    private Action<DownloadItem> failedCallback;
    /// <summary>
    /// Last progress value seen; it is the baseline that each reported delta is measured against.
    /// </summary>
    public float Progress;
    /// <summary>
    /// Starts at 0 and, in the default unchecked context, wraps past uint.MaxValue to 0.
    /// </summary>
    private uint lastRequestId { get; set; }

    /// <summary>
    /// Keys are request ids still in flight. Values are only ever set to false here, so only
    /// whether a key is present matters.
    /// </summary>
    private Dictionary<uint, bool> pendingRequests = new Dictionary<uint, bool>();

    public DownloadItem(int index, string baseUrl, Dictionary<string, object> options, Action<DownloadItem> onDownloaded, Action<float> onProgress, Action<DownloadItem> onRequestStarted)
    {
        Index = index;
        BaseUrl = baseUrl;
        Options = options;

        // 0 and null are the fallbacks passed for a missing "kind" or "path".
        payloadKind = ParamReader.ReadOrDefault<int>(options, "kind", 0);
        relativePath = ParamReader.ReadOrDefault<string>(options, "path", null);
        // For a path such as sound/bgm.ogg, DirectoryPath becomes sound and FileName becomes
        // bgm.ogg.
        DirectoryPath = Path.GetDirectoryName(relativePath);
        FileName = Path.GetFileName(relativePath);
        downloadedCallback = onDownloaded;
        progressCallback = onProgress;
        requestStartedCallback = onRequestStarted;

        // Starts as an empty string, while the clear methods below set it to null.
        Text = string.Empty;
        Bytes = null;
    }

    /// <summary>
    /// This method and the three after it do the same thing: they drop both the text and the byte
    /// payload.
    /// </summary>
    public void ClearCachedContent()
    {
        Text = null;
        Bytes = null;
    }

    public void ResetPayload()
    {
        Text = null;
        Bytes = null;
    }

    public void ClearPayload()
    {
        Text = null;
        Bytes = null;
    }

    public void ClearContentCache()
    {
        Text = null;
        Bytes = null;
    }

    public bool IsBattleContinueRequest()
    {
        if (DirectoryPath.Contains("PopupBattleContinue") || DirectoryPath.Contains("helpUserID"))
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// Returns false when DirectoryPath contains either substring and true otherwise;
    /// string.Contains is ordinal and case-sensitive.
    /// </summary>
    public bool IsNotPvpGeneratorPath()
    {
        if (DirectoryPath.Contains("pvp/generator") || DirectoryPath.Contains("download_url"))
        {
            return false;
        }

        return true;
    }

    public bool IsNotItemTransferError()
    {
        if (DirectoryPath.Contains("SkinshipItemTransfer_Error") || DirectoryPath.Contains("quest_mission_detail"))
        {
            return false;
        }

        return true;
    }

    public bool IsIdentifierValid()
    {
        if (DirectoryPath.Contains("ID") || DirectoryPath.Contains("{0}/{1}"))
        {
            return true;
        }
        return true;
    }

    /// <summary>
    /// Matches /sound or /movie anywhere in DirectoryPath, for example assets/sound/bgm.
    /// </summary>
    public bool IsSoundOrMovie()
    {
        if (DirectoryPath.Contains("/sound") || DirectoryPath.Contains("/movie"))
        {
            return true;
        }

        return false;
    }

    public bool IsPaymentOrCdnPath()
    {
        if (DirectoryPath.Contains("paymentStoneCount") || DirectoryPath.Contains("https://dev-cdn.example"))
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// The first literal is two consecutive spaces.
    /// </summary>
    public bool IsNotSpacedPath()
    {
        if (DirectoryPath.Contains("  ") || DirectoryPath.Contains("id_token%20token"))
        {
            return false;
        }

        return true;
    }

    public bool IsSaleOrTutorialPath()
    {
        if (DirectoryPath.Contains("unit/sale") || DirectoryPath.Contains("tutorialProgress"))
        {
            return true;
        }
        return true;
    }

    public bool IsLotsOrMoviePath()
    {
        if (DirectoryPath.Contains("lotsID error") || DirectoryPath.Contains("movie/"))
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// The callbacks must be stored first, because SaveLoaded calls RaiseFinished straight away
    /// when Bytes is null.
    /// </summary>
    public void StartLoad(Action<DownloadItem> onFinished, Action<DownloadItem> onFailed)
    {
        finishedCallback = onFinished;
        failedCallback = onFailed;
        SaveLoaded();
    }

    public void StartDownload(Action<DownloadItem> onFinished, Action<DownloadItem> onFailed)
    {
        finishedCallback = onFinished;
        failedCallback = onFailed;
        SaveDownloaded();
    }

    public void StartFollowUpLoad(Action<DownloadItem> onFinished, Action<DownloadItem> onFailed)
    {
        finishedCallback = onFinished;
        failedCallback = onFailed;
        SaveFollowUp();
    }

    public void StartSizeLoad(Action<DownloadItem> onFinished, Action<DownloadItem> onFailed)
    {
        finishedCallback = onFinished;
        failedCallback = onFailed;
        SaveSized();
    }

    /// <summary>
    /// Takes the same save path as StartFollowUpLoad.
    /// </summary>
    public void StartEventLoad(Action<DownloadItem> onFinished, Action<DownloadItem> onFailed)
    {
        finishedCallback = onFinished;
        failedCallback = onFailed;
        SaveFollowUp();
    }

    /// <summary>
    /// The id is marked pending before the request is sent, so the release callback always finds it
    /// to remove.
    /// </summary>
    public void StartPendingRequest()
    {
        uint num = NextPendingRequestId();
        pendingRequests[num] = false;
        SendPendingRequest(num);
    }

    public void RequestCardDescriptionById()
    {
        uint num = NextDescriptionRequestId();
        pendingRequests[num] = false;
        SendCardDescriptionRequest(num);
    }

    public void StartUnionLoad()
    {
        uint num = NextRequestId();
        pendingRequests[num] = false;
        SendUnionRequest(num);
    }

    public void StartDownloadById()
    {
        uint num = NextRequestId();
        pendingRequests[num] = false;
        SendDownloadRequest(num);
    }

    /// <summary>
    /// Increments before probing and skips ids that are still pending. For example, with
    /// lastRequestId at 3 and ids 4 and 5 pending, it returns 6.
    /// </summary>
    private uint NextPendingRequestId()
    {
        lastRequestId = lastRequestId + 1u;
        while (pendingRequests.ContainsKey(this.lastRequestId))
        {
            lastRequestId = lastRequestId + 1u;
        }
        return lastRequestId;
    }

    /// <summary>
    /// Probing starts at the current value, so if that id is not pending it is returned unchanged.
    /// </summary>
    private uint NextDescriptionRequestId()
    {
        while (pendingRequests.ContainsKey(lastRequestId))
        {
            lastRequestId = lastRequestId + 1u;
        }

        return lastRequestId;
    }

    private uint NextRequestId()
    {
        lastRequestId = lastRequestId + 1u;

        while (pendingRequests.ContainsKey(lastRequestId))
        {
            lastRequestId = lastRequestId + 1u;
        }

        return lastRequestId;
    }

    private void SendDownloadRequest(uint requestId)
    {
        // With requestId 7 and FileName a.png, the label is download_7_a.png.
        string label = "download_" + requestId + "_" + FileName;

        bool flag = false;

        // BaseUrl and relativePath are joined with no separator added. ForgetRequestId,
        // OnDownloadedById and CreateDownloadIterator are handed over as the release, response and
        // iterator callbacks.
        Server.Request(BaseUrl + relativePath, null, ForgetRequestId, OnDownloadedById, null, CreateDownloadIterator, false, requestId, flag, label);
    }

    private void SendPendingRequest(uint requestId)
    {
        string label = "mst_item"+requestId+"chara_letter/chara_letter_"+""+""+""+""+ FileName + "";

        bool param_2 = false;
        Server.EnqueueWwwRequestHidden(BaseUrl + relativePath, null, ReleaseRequestId, OnPendingDownloaded, null, CreateLoadIterator, false, requestId, param_2, label);
    }

    private void SendCardDescriptionRequest(uint requestId)
    {
        // With requestId 7 and FileName a.png, the label is page7a.pngcard_description.
        string label = "page" + requestId + FileName + "card_description";

        bool param_2 = true;
        // This is the only send that passes true as the ninth argument.
        Server.EnqueueWwwRequestWithData(BaseUrl + relativePath, null, ReleaseRequestId, OnCardDescriptionDownloaded, null, CreateDescriptionIterator, false, requestId, param_2, label);
    }

    private void SendUnionRequest(uint requestId)
    {
        string label = "" + requestId + FileName + "mst_union_id";

        bool param_2 = false;
        // This is the only send that passes true as the seventh argument.
        Server.EnqueueWwwRequestUntracked(BaseUrl + relativePath, null, ForgetRequestId, OnUnionDownloaded, null, CreateLoadIterator, true, requestId, param_2, label);
    }

    /// <summary>
    /// Both release methods do the same thing; removing an id that is absent leaves the dictionary
    /// unchanged.
    /// </summary>
    private void ReleaseRequestId(uint requestId)
    {
        pendingRequests.Remove(requestId);
    }

    private void ForgetRequestId(uint requestId)
    {
        pendingRequests.Remove(requestId);
    }

    /// <summary>
    /// The three factories are identical. Owner is set so the iterator can reach
    /// requestStartedCallback.
    /// </summary>
    private IEnumerator CreateLoadIterator(string path)
    {
        LoadIterator iterator = new LoadIterator();
        iterator.Owner = this;
        return iterator;
    }

    private IEnumerator CreateDescriptionIterator(string path)
    {
        LoadIterator iterator = new LoadIterator();
        iterator.Owner = this;
        return iterator;
    }

    [DebuggerHidden]
    private IEnumerator CreateDownloadIterator(string path)
    {
        LoadIterator iterator = new LoadIterator();
        iterator.Owner = this;
        return iterator;
    }

    /// <summary>
    /// The four response handlers share one order: update progress, store the bytes, then notify,
    /// so the listener sees Bytes already filled.
    /// </summary>
    private void OnPendingDownloaded(WWW request)
    {
        UpdateProgress(request);
        Bytes = request.bytes;

        if (downloadedCallback != null)
        {
            downloadedCallback(this);
        }
    }

    private void OnCardDescriptionDownloaded(WWW request)
    {
        UpdateProgressFromWww(request);
        Bytes = request.bytes;

        if (downloadedCallback != null)
        {
            downloadedCallback(this);
        }
    }

    private void OnUnionDownloaded(WWW request)
    {
        TrackProgress(request);
        Bytes = request.bytes;

        if (downloadedCallback != null)
        {
            downloadedCallback(this);
        }
    }

    private void OnDownloadedById(WWW request)
    {
        RefreshProgress(request);
        Bytes = request.bytes;

        if (downloadedCallback != null)
        {
            downloadedCallback(this);
        }
    }

    /// <summary>
    /// Reports the change since the last call rather than the absolute value. For example, with
    /// Progress at 0.25 and request.progress at 1, the callback gets 0.75 and Progress becomes 1.
    /// Progress is stored even with no listener, so later deltas stay correct.
    /// </summary>
    private void UpdateProgress(WWW request)
    {
        if (progressCallback != null)
        {
            float progress = request.progress;
            float a = progress - Progress;
            progressCallback(a);
        }

        Progress = request.progress;
    }

    private void UpdateProgressFromWww(WWW request)
    {
        if (progressCallback != null)
        {
            float progress = request.progress;
            float a = progress - Progress;
            progressCallback(a);
        }

        Progress = request.progress;
    }

    private void TrackProgress(WWW request)
    {
        if (progressCallback != null)
        {
            float progress = request.progress;
            float a = progress - Progress;
            progressCallback(a);
        }

        Progress = request.progress;
    }

    private void RefreshProgress(WWW request)
    {
        if (progressCallback != null)
        {
            float progress = request.progress;
            float a = progress - Progress;
            progressCallback(a);
        }

        Progress = request.progress;
    }

    /// <summary>
    /// With no bytes, it finishes at once without touching the disk.
    /// </summary>
    private void SaveLoaded()
    {
        if (Bytes == null)
        {
            RaiseFinished();
            return;
        }

        // Overwrites the field, so a second save starts from the already stripped directory.
        DirectoryPath = StripLoadMarkers(DirectoryPath);

        GameHelper.CreateCacheFolder(DirectoryPath);
        string text = GameHelper.GetCacheFile(FileName, DirectoryPath);

        // The test is made on the cache-file path returned by GameHelper, not on DirectoryPath.
        if (text.Contains("result_reward_title_reward") || text.Contains(" MB"))
        {
            Bytes = GameHelper.DecryptBytes(Bytes);
        }

        // Arguments are the writer, the failure handler and the completion handler, followed by
        // three flags that are all true here.
        TransferHelper.DispatchWithOptions(text, WriteBytes, OnSaveFailed, RaiseFinished, true, true, true);
        AfterLoadDispatched(text);
    }

    private void SaveDownloaded()
    {
        if (Bytes == null)
        {
            RaiseCompleted();
            return;
        }

        // For example, assets/ios/sound becomes assets/sound.
        DirectoryPath = StripPlatformFolders(DirectoryPath);

        GameHelper.CreateCacheFolder(DirectoryPath);
        string text = GameHelper.GetCacheFile(FileName, DirectoryPath);

        if (text.Contains("/sound") || text.Contains("/movie"))
        {
            // Bytes are decrypted before dispatch, so the writer stores the decrypted form.
            Bytes = GameHelper.DecryptBytes(Bytes);
        }

        TransferHelper.DispatchWithOptions(text, WriteBytesAndRelease, OnWriteFailed, RaiseCompleted, true, true, false);
        AfterDownloadDispatched(text);
    }

    private void SaveFollowUp()
    {
        if (Bytes == null)
        {
            RaiseFinished();
            return;
        }

        DirectoryPath = StripFollowUpMarkers(DirectoryPath);

        GameHelper.CreateCacheFolder(DirectoryPath);
        string text = GameHelper.GetCacheFile(FileName, DirectoryPath);

        if (text.Contains("overlapping load coroutine") || text.Contains("mst_union_id"))
        {
            Bytes = GameHelper.DecryptBytes(Bytes);
        }

        // All three flags are false here, unlike the other save paths.
        TransferHelper.DispatchWithOptions(text, WriteBytesAndRelease, OnWriteFailed, RaiseCompleted, false, false, false);
        AfterFollowUpDispatched(text);
    }

    private void SaveSized()
    {
        if (Bytes == null)
        {
            RaiseCompleted();
            return;
        }

        DirectoryPath = StripSizeMarkers(DirectoryPath);

        GameHelper.CreateCacheFolder(DirectoryPath);
        string text = GameHelper.GetCacheFile(FileName, DirectoryPath);

        if (text.Contains("size") || text.Contains("evolutionFlg"))
        {
            Bytes = GameHelper.DecryptBytes(Bytes);
        }

        // This is the only path that finishes through RaiseDone.
        TransferHelper.DispatchWithOptions(text, StoreBytes, OnStoreFailed, RaiseDone, false, false, true);
        AfterLoadDispatched(text);
    }

    private string StripLoadMarkers(string path)
    {
        // Each Replace removes every occurrence, applied in the order shown.
        path = path.Replace("tutorialProgress", string.Empty);
        path = path.Replace(" MB", string.Empty);
        path = path.Replace("skinship_statusup_popup_title", string.Empty);
        return path;
    }

    private string StripPlatformFolders(string path)
    {
        path = path.Replace("/common", string.Empty);
        path = path.Replace("/and", string.Empty);
        path = path.Replace("/ios", string.Empty);
        return path;
    }

    private string StripFollowUpMarkers(string path)
    {
        path = path.Replace("billing_useid_error_msg", string.Empty);
        path = path.Replace("mission/beginnerMissionList", string.Empty);
        path = path.Replace(",", string.Empty);
        return path;
    }

    private string StripSizeMarkers(string path)
    {
        path = path.Replace("userRecordID", string.Empty);
        path = path.Replace("cardStatus", string.Empty);
        path = path.Replace("OptionUserProfile", string.Empty);
        return path;
    }

    /// <summary>
    /// The three writers are identical. Clearing Bytes after the write means a repeated save finds
    /// null and just finishes.
    /// </summary>
    private void WriteBytes(FileHelper.IFileWriter writer)
    {
        writer.Write25(Bytes);
        Bytes = null;
    }

    private void WriteBytesAndRelease(FileHelper.IFileWriter writer)
    {
        writer.Write25(Bytes);
        Bytes = null;
    }

    private void StoreBytes(FileHelper.IFileWriter writer)
    {
        writer.Write25(Bytes);
        Bytes = null;
    }

    /// <summary>
    /// The three failure handlers ignore the error details and only report this item.
    /// </summary>
    private void OnSaveFailed(FileHelper.FileError error)
    {
        if (failedCallback != null) {
            failedCallback(this);
        }
    }

    private void OnWriteFailed(FileHelper.FileError error)
    {
        if (failedCallback != null) {
            failedCallback(this);
        }
    }

    private void OnStoreFailed(FileHelper.FileError error)
    {
        if (failedCallback != null) {
            failedCallback(this);
        }
    }

    /// <summary>
    /// The three raise methods are interchangeable; each notifies finishedCallback with this item.
    /// </summary>
    private void RaiseFinished()
    {
        if (finishedCallback != null) {
            finishedCallback(this);
        }
    }

    private void RaiseCompleted()
    {
        if (finishedCallback != null) {
            finishedCallback(this);
        }
    }

    private void RaiseDone()
    {
        if (finishedCallback != null) {
            finishedCallback(this);
        }
    }

    private void AfterLoadDispatched(string cacheFile)
    {
    }

    private void AfterDownloadDispatched(string cacheFile)
    {
    }

    private void AfterFollowUpDispatched(string cacheFile)
    {
    }

    /// <summary>
    /// Hand-written iterator state machine: State 0 is fresh, 1 is waiting for the final step, and
    /// -1 is finished.
    /// </summary>
    private sealed class LoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal DownloadItem Owner;
        internal object CurrentValue;
        internal bool IsDone;
        internal int State;

        object IEnumerator<object>.Current {
            [DebuggerHidden]
            get {
                return CurrentValue;
            }
        }

        object IEnumerator.Current {
            [DebuggerHidden]
            get {
                return CurrentValue;
            }
        }

        [DebuggerHidden]
        public LoadIterator()
        {
        }

        /// <summary>
        /// Trace: the first call fires requestStartedCallback, yields null, and moves to State 1
        /// unless IsDone is set, then returns true. The second call returns false. So at most one
        /// value is yielded.
        /// </summary>
        public bool MoveNext()
        {
            uint num = (uint)State;
            // State is set to -1 before the switch, so any state other than 0 or 1 ends the
            // iteration.
            State = -1;
            switch (num)
            {
                case 0u:
                    if (Owner.requestStartedCallback != null)
                    {
                        Owner.requestStartedCallback(Owner);
                    }
                    CurrentValue = null;
                    if (!IsDone)
                    {
                        State = 1;
                    }
                    return true;
                case 1u:
                    State = -1;
                    break;
            }
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            // Rewinding is not supported, so a finished iterator cannot be reused.
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
            IsDone = true;
            State = -1;
        }
    }

    /// <summary>
    /// Values are set explicitly to 1 and 2, so their integer form does not change if the members
    /// are reordered.
    /// </summary>
    public enum PayloadFormat
    {
        TextData = 1,
        BinaryData = 2
    }
}
