/*
 * Keeps one review status in memory and stores it in one file in the documents folder, named by
 * AppStrings.ServerSaveFileName. Every Read and Write accessor, and the Status property, go to the
 * same private field, so a value stored through any writer is what every reader returns. The
 * Refresh methods give TransferHelper.DispatchTypedWithTimeout a SaveClosure, whose writer step
 * stores the status as an unsigned integer. Every Try method first checks that the file exists,
 * then gives PublishTypedWithTimeout a LoadClosure, whose reader step casts the stored integer
 * back into this object. Each closure carries the caller's optional callback and turns an error or
 * completion notice into a bool; which notice yields true differs from method to method. The Has
 * methods only test whether the file exists, and the Clear and Delete methods remove it when it is
 * present.
 */
using System;
using System.Diagnostics;
using Elnotec;

/// <summary>
/// All state is the single status field. The file path is rebuilt from
/// AppStrings.ServerSaveFileName on every call, so the object caches nothing about the file, and
/// each method sees the file as it is at that moment.
/// </summary>
public class PageCache {
    
    /// <summary>
    /// DebuggerBrowsableState.Never hides this field from debugger variable windows. The Status
    /// property shows the same value, so inspect it there instead.
    /// </summary>
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    private ReviewStatus status;

    
    /// <summary>
    /// A plain pass-through over the status field. The constructor, SaveClosure.SaveStatus and
    /// LoadClosure.LoadStatus go through it, while the other accessors touch the field directly,
    /// with the same effect.
    /// </summary>
    public ReviewStatus Status {
        get {
            return this.status;
        }
        set {
            this.status = value;
        }
    }

    
    /// <summary>
    /// Every instance starts at ReviewStatus.InReview. A Refresh run before any load writes that
    /// value, and a load that finds no file leaves it in place.
    /// </summary>
    public PageCache() {
        Status = ReviewStatus.InReview;
    }

    
    /// <summary>
    /// Each Read accessor returns the same field; they differ only in which SaveClosure step calls
    /// them. SavePlainStatus calls this one, for RefreshPagesFallback.
    /// </summary>
    public ReviewStatus ReadStatus() {
        return this.status;
    }

    
    /// <summary>
    /// Each Write accessor assigns the same field, so a value written here is what ReadQueuedStatus
    /// or any other reader returns next. LoadPlainStatus uses this one, for TryLoadPagesAsync.
    /// </summary>
    public void WriteStatus(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// ReviewStatus is an enum and so a value type. The caller gets its own copy, and changing that
    /// copy never changes the field.
    /// </summary>
    public ReviewStatus ReadStatusCopy() {
        return this.status;
    }

    
    /// <summary>
    /// LoadStoredStatus calls this, so TryLoadPagesOrdered and TryLoadPagesBackup put their loaded
    /// value into the field through here.
    /// </summary>
    public void WriteStatusFromStore(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// SavePendingStatus calls this when RefreshPagesOrdered writes the file.
    /// </summary>
    public ReviewStatus ReadPendingStatus() {
        return this.status;
    }

    
    /// <summary>
    /// Same assignment as WriteStatus. A value set here is what the next Refresh writes to the
    /// file.
    /// </summary>
    public void WriteStatusFromServer(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// SaveCurrentStatus calls this. RefreshPagesFromCache, RefreshPages, RefreshPagesFromServer
    /// and RefreshPagesNow all write through it.
    /// </summary>
    public ReviewStatus ReadCurrentStatus() {
        return this.status;
    }

    
    public void WriteCurrentStatus(ReviewStatus value) {
        this.status = value;
    }

    
    public ReviewStatus ReadLoadedStatus() {
        return this.status;
    }

    
    public void WriteLoadedStatus(ReviewStatus value) {
        this.status = value;
    }

    
    public ReviewStatus ReadQueuedStatus() {
        return this.status;
    }

    
    /// <summary>
    /// LoadBackupStatus calls this, on behalf of TryLoadPagesFromStore and TryLoadPagesCached.
    /// </summary>
    public void WriteBackupStatus(ReviewStatus value) {
        this.status = value;
    }

    
    public ReviewStatus ReadTempStatus() {
        return this.status;
    }

    
    /// <summary>
    /// LoadSessionStatus calls this, and only TryLoadPagesQuiet uses that step.
    /// </summary>
    public void WriteSessionStatus(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// SaveActiveStatus calls this, for RefreshPagesWithCache and RefreshPagesSafe.
    /// </summary>
    public ReviewStatus ReadActiveStatus() {
        return this.status;
    }

    
    public ReviewStatus ReadHistoryStatus() {
        return this.status;
    }

    
    public ReviewStatus ReadCachedStatus() {
        return this.status;
    }

    
    /// <summary>
    /// LoadCachedStatus calls this, and only TryLoadPagesHistory passes that step.
    /// </summary>
    public void WriteCachedStatus(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// LoadQueuedStatus calls this. TrySavePagesHistory, TryLoadPagesSecure, TryLoadPages and
    /// TryFetchPagesRetry use that step.
    /// </summary>
    public void WriteQueuedStatus(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// LoadTempStatus calls this, and it is the most shared load step. TryLoadPagesSnapshot,
    /// TrySyncPages, TryFetchPages, TryLoadPagesFromServer, TrySavePages, TryLoadPagesQueued and
    /// TryLoadPagesTemp all pass it.
    /// </summary>
    public void WriteTempStatus(ReviewStatus value) {
        this.status = value;
    }

    
    /// <summary>
    /// Writes the status through ReadStatus. SucceedOnError and SucceedOnDone are both given, so
    /// every path that reaches the callback passes true, even an error. The trailing argument is
    /// false.
    /// </summary>
    public void RefreshPagesFallback(System.Action<bool> callback = null) {
        // A new closure on each call keeps each caller's callback apart, so overlapping refreshes
        // each report to their own callback.
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        // Every Refresh method calls CreateDocumentsFolder before building the path and
        // dispatching. The Try, Has and Clear methods never do.
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        // The closure's methods go in as delegates: the writer step, the error handler and the
        // completion handler. The callback is never called here, only from a handler
        // TransferHelper invokes, so with a null callback the outcome is simply dropped.
        TransferHelper.DispatchTypedWithTimeout(path, closure.SavePlainStatus, closure.SucceedOnError, closure.SucceedOnDone, false);
    }

    
    public ReviewStatus ReadDefaultStatus() {
        return this.status;
    }

    
    /// <summary>
    /// Does nothing when the file is absent. Otherwise it deletes the file and does not look at the
    /// result.
    /// </summary>
    public void ClearPageSnapshots() {
        // The path is the same single file that every other method in the class uses.
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    /// <summary>
    /// Writes through ReadPendingStatus. Error maps to false and completion to true, with a false
    /// trailing argument.
    /// </summary>
    public void RefreshPagesOrdered(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SavePendingStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// True only when the file exists. It says nothing about whether the file's contents load or
    /// match the in-memory status.
    /// </summary>
    public bool HasCachedPage() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Writes through the Status property via SaveStatus. Error gives false, completion gives true,
    /// and the trailing argument is false.
    /// </summary>
    public void RefreshPagesLazy(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// Removes only the file; the in-memory status is left as it is. Afterwards every Try method
    /// takes its no-file branch until a Refresh writes the file again.
    /// </summary>
    public void ClearPageMemo() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public bool HasFetchedPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Same writer step as RefreshPagesBatch, but both handlers report true and the trailing
    /// argument is true rather than false.
    /// </summary>
    public void RefreshPagesForced(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveDefaultStatus, closure.SucceedOnError, closure.SucceedOnDone, true);
    }

    
    public bool HasSafePages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Loads into the field through LoadStoredStatus. With the file present, both handlers report
    /// false, so the callback gets false even after a load. With no file, it gets true at once and
    /// the status is unchanged.
    /// </summary>
    public void TryLoadPagesOrdered(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        // No folder is created here, because the existence check below decides whether anything is
        // read at all.
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadStoredStatus, closure.FailOnError, closure.FailOnDone, true);
        }
        else {
            // The null check is needed because callback defaults to null. This branch calls back
            // synchronously, before the method returns, unlike the file branch.
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// LoadTempStatus with error mapped to true and completion to false. A missing file reports
    /// false at once.
    /// </summary>
    public void TryLoadPagesSnapshot(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.SucceedOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    /// <summary>
    /// Reads the file into the status rather than writing it, through LoadQueuedStatus. Both
    /// handlers report false, and a missing file also reports false, so every path that reaches the
    /// callback passes false.
    /// </summary>
    public void TrySavePagesHistory(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadQueuedStatus, closure.FailOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    public bool HasPageIndex() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Same as RefreshPagesForced except that error maps to false and the trailing argument is
    /// false.
    /// </summary>
    public void RefreshPagesBatch(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveDefaultStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// Goes through the Status property via LoadStatus, with error mapped to false and completion
    /// to true. Unlike TryFetchPagesOnce, a missing file reports true.
    /// </summary>
    public void TryLoadPagesBatch(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadStatus, closure.FailOnError, closure.SucceedOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    public bool HasStoredPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Identical to TryLoadPagesBatch except that a missing file reports false here.
    /// </summary>
    public void TryFetchPagesOnce(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadStatus, closure.FailOnError, closure.SucceedOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    public bool HasCachedPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// LoadQueuedStatus with error mapped to true and completion to false. A missing file reports
    /// true.
    /// </summary>
    public void TryLoadPagesSecure(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadQueuedStatus, closure.SucceedOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    public void ClearPageIndex() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public bool HasPagesLoaded() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public void ClearPageBuffer() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    /// <summary>
    /// Writes through ReadActiveStatus, with error mapped to false and completion to true.
    /// </summary>
    public void RefreshPagesWithCache(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveActiveStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// Same writer step and handler mapping as RefreshPagesFromServer.
    /// </summary>
    public void RefreshPagesFromCache(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveCurrentStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// LoadQueuedStatus with error mapped to false, completion to true and a true trailing
    /// argument. A missing file reports false.
    /// </summary>
    public void TryLoadPages(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadQueuedStatus, closure.FailOnError, closure.SucceedOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    /// <summary>
    /// The same call as TryLoadPagesSnapshot and TryLoadPagesTemp, but a missing file reports true
    /// here.
    /// </summary>
    public void TrySyncPages(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.SucceedOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    public void ClearPageStore() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    /// <summary>
    /// Both handlers report false and the trailing argument is true, while a missing file reports
    /// true. The callback is true only when there was nothing to read.
    /// </summary>
    public void TryFetchPages(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.FailOnError, closure.FailOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Makes one PublishTypedWithTimeout call and repeats nothing itself. Both handlers report
    /// false, and a missing file reports true.
    /// </summary>
    public void TryFetchPagesRetry(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadQueuedStatus, closure.FailOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Check-then-delete on the shared save file, the same as every Clear method here.
    /// </summary>
    public void ClearPageFiles() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    /// <summary>
    /// Removes the same file that the Clear methods remove; there is only one file to delete.
    /// </summary>
    public void DeleteCachedPage() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearStoredPages() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageFileStore() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageCache() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageBackup() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageTemp() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageLog() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageHistory() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageSnapshot() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageQueue() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    public void ClearPageQueueItems() {
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.DeleteFile(path);
        }
    }

    
    /// <summary>
    /// Both handlers report false, so every path that reaches the callback passes false, whether
    /// the write failed or completed.
    /// </summary>
    public void RefreshPages(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveCurrentStatus, closure.FailOnError, closure.FailOnDone, false);
    }

    
    /// <summary>
    /// Writes through ReadCurrentStatus, with error mapped to false and completion to true.
    /// </summary>
    public void RefreshPagesFromServer(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveCurrentStatus, closure.FailOnError, closure.SucceedOnDone, false);
    }

    
    /// <summary>
    /// The mapping is reversed from RefreshPagesFromServer: error reports true and completion
    /// reports false.
    /// </summary>
    public void RefreshPagesNow(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveCurrentStatus, closure.SucceedOnError, closure.FailOnDone, false);
    }

    
    /// <summary>
    /// Writes through ReadActiveStatus. Both handlers report false, and the trailing argument is
    /// true.
    /// </summary>
    public void RefreshPagesSafe(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveActiveStatus, closure.FailOnError, closure.FailOnDone, true);
    }

    
    /// <summary>
    /// Writes through the Status property. Both handlers report false, and the trailing argument is
    /// true.
    /// </summary>
    public void RefreshPagesSession(System.Action<bool> callback = null) {
        SaveClosure closure = new SaveClosure();
        closure.callback = callback;
        closure.owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, closure.SaveStatus, closure.FailOnError, closure.FailOnDone, true);
    }

    
    /// <summary>
    /// Returns void, not a Task. When the file is missing, the callback (true) runs before the
    /// method returns.
    /// </summary>
    public void TryLoadPagesAsync(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadPlainStatus, closure.FailOnError, closure.FailOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// LoadBackupStatus with error mapped to true, completion to false and a true trailing
    /// argument. A missing file reports true.
    /// </summary>
    public void TryLoadPagesFromStore(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadBackupStatus, closure.SucceedOnError, closure.FailOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Reads the local documents file like the other Try methods. Both handlers report false, and a
    /// missing file reports false too.
    /// </summary>
    public void TryLoadPagesFromServer(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.FailOnError, closure.FailOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    /// <summary>
    /// Reads the file into the status through LoadTempStatus; it does not write it. Error gives
    /// false, completion gives true, and a missing file gives true.
    /// </summary>
    public void TrySavePages(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.FailOnError, closure.SucceedOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Both handlers report true and a missing file reports true, so every path that reaches the
    /// callback passes true.
    /// </summary>
    public void TryLoadPagesQuiet(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadSessionStatus, closure.SucceedOnError, closure.SucceedOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// LoadCachedStatus with error mapped to true and completion to false. A missing file reports
    /// true.
    /// </summary>
    public void TryLoadPagesHistory(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadCachedStatus, closure.SucceedOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Like TryLoadPagesQuiet, every path that reaches the callback passes true, but the value goes
    /// in through LoadBackupStatus.
    /// </summary>
    public void TryLoadPagesCached(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadBackupStatus, closure.SucceedOnError, closure.SucceedOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// LoadTempStatus with error mapped to true, completion to false and a true trailing argument.
    /// A missing file reports false.
    /// </summary>
    public void TryLoadPagesQueued(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.SucceedOnError, closure.FailOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    /// <summary>
    /// LoadStoredStatus with error mapped to false, completion to true and a true trailing
    /// argument. A missing file reports false.
    /// </summary>
    public void TryLoadPagesBackup(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadStoredStatus, closure.FailOnError, closure.SucceedOnDone, true);
        }
        else {
            if (closure.callback != null) {
                closure.callback(false);
            }
        }
    }

    
    public void TryLoadPagesTemp(System.Action<bool> callback = null) {
        LoadClosure closure = new LoadClosure();
        closure.callback = callback;
        closure.owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName);
        if (TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, closure.LoadTempStatus, closure.SucceedOnError, closure.FailOnDone, false);
        }
        else {
            if (closure.callback != null) {
                closure.callback(true);
            }
        }
    }

    
    /// <summary>
    /// Each Has method from here on performs the same existence test on the one save file.
    /// </summary>
    public bool HasPendingPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public bool HasActivePages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public bool HasExpiredPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public bool HasDefaultPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public bool HasHistoryPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    public bool HasSessionPages() {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.ServerSaveFileName));
    }

    
    /// <summary>
    /// Binds one refresh call's callback and owner together, so its methods can be passed as
    /// delegates and still reach both.
    /// </summary>
    private sealed class SaveClosure {
        internal System.Action<bool> callback;
        internal PageCache owner;

        /// <summary>
        /// Casts the enum to uint before writing it through Write15. For example, a status whose
        /// numeric value is 2 is passed as 2u.
        /// </summary>
        internal void SaveStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.Status);
        }

        internal void SavePlainStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.ReadStatus());
        }

        internal void SaveCurrentStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.ReadCurrentStatus());
        }

        internal void SaveActiveStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.ReadActiveStatus());
        }

        internal void SavePendingStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.ReadPendingStatus());
        }

        internal void SaveDefaultStatus(FileHelper.IFileWriter writer) {
            writer.Write15((uint)owner.ReadDefaultStatus());
        }

        /// <summary>
        /// The error argument is ignored; only false reaches the caller.
        /// </summary>
        internal void FailOnError(FileHelper.FileError error) {
            if (callback != null) {
                callback(false);
            }
        }

        /// <summary>
        /// Reports true even though it is bound to the error slot; the error argument is not looked
        /// at.
        /// </summary>
        internal void SucceedOnError(FileHelper.FileError error) {
            if (callback != null) {
                callback(true);
            }
        }

        /// <summary>
        /// Bound to the completion slot but reports false.
        /// </summary>
        internal void FailOnDone() {
            if (callback != null) {
                callback(false);
            }
        }

        internal void SucceedOnDone() {
            if (callback != null) {
                callback(true);
            }
        }
    }

    
    /// <summary>
    /// Binds one load call's callback and owner, so its reader step can write the loaded value back
    /// into owner.
    /// </summary>
    private sealed class LoadClosure {
        internal System.Action<bool> callback;
        internal PageCache owner;

        /// <summary>
        /// The enum cast does not check that the number names a declared member. A stored 7 with no
        /// member 7 becomes (ReviewStatus)7 and is kept as it is.
        /// </summary>
        internal void LoadStatus(FileHelper.IFileReader reader) {
            owner.Status = (ReviewStatus)reader.ReadUInt32();
        }

        internal void LoadPlainStatus(FileHelper.IFileReader reader) {
            owner.WriteStatus((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadStoredStatus(FileHelper.IFileReader reader) {
            owner.WriteStatusFromStore((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadQueuedStatus(FileHelper.IFileReader reader) {
            owner.WriteQueuedStatus((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadTempStatus(FileHelper.IFileReader reader) {
            owner.WriteTempStatus((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadBackupStatus(FileHelper.IFileReader reader) {
            owner.WriteBackupStatus((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadCachedStatus(FileHelper.IFileReader reader) {
            owner.WriteCachedStatus((ReviewStatus)reader.ReadUInt32());
        }

        internal void LoadSessionStatus(FileHelper.IFileReader reader) {
            owner.WriteSessionStatus((ReviewStatus)reader.ReadUInt32());
        }

        /// <summary>
        /// The error argument is dropped; the caller sees only false.
        /// </summary>
        internal void FailOnError(FileHelper.FileError error) {
            if (callback != null) {
                callback(false);
            }
        }

        /// <summary>
        /// Reports true from the error slot, ignoring the error argument.
        /// </summary>
        internal void SucceedOnError(FileHelper.FileError error) {
            if (callback != null) {
                callback(true);
            }
        }

        /// <summary>
        /// Reports false from the completion slot.
        /// </summary>
        internal void FailOnDone() {
            if (callback != null) {
                callback(false);
            }
        }

        internal void SucceedOnDone() {
            if (callback != null) {
                callback(true);
            }
        }
    }
}
