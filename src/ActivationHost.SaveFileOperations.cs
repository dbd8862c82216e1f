/*
 * Holds a profile's settings as plain fields and moves them to and from several fixed save files.
 * Accessors under several aliases read and write fields such as bitrate, height, channels and
 * mode, and some aliases map to fields with other names, such as timeout to gems and width to
 * score. Each Begin method builds a context object that keeps the caller's callback and this
 * instance as Owner, resolves one save file, and hands the context's writer and two handlers to
 * TransferHelper. Has methods test whether those files exist, and the Delete and Purge methods
 * remove them.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ActivationHost {
    public static readonly float Tolerance = 0.01f;
    /// <summary>
    /// These defaults are applied by ApplyFastDefaults and ResetToNormal. The width and height
    /// defaults go to Score and Stars there, so the height field used by SetHeight and GetHeight is
    /// not touched by either reset.
    /// </summary>
    public static readonly uint DefaultBitrate = 100;
    public static readonly uint DefaultWidth = 100;
    public static readonly uint DefaultHeight = 100;
    public static readonly uint DefaultOffset = 1;
    public static readonly uint DefaultDepth = 1;
    public static readonly uint DefaultDelay = 1;
    public static readonly uint DefaultChannels = 1;
    /// <summary>
    /// Normal is the same mode that ResetToNormal writes directly as SyncState.Normal.
    /// </summary>
    public static readonly SyncState DefaultMode = SyncState.Normal;
    /// <summary>
    /// Removes the five save files in turn: four in the documents folder and the backup file in the
    /// backup folder. Each file is checked for existence on its own, so a missing file only skips
    /// its own deletion and the rest are still removed. PurgeTempFiles and PurgeOutputFiles run the
    /// same steps.
    /// </summary>
    public void DeleteTempFiles () {
        string saveFile = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
        if(TransferHelper.PathExists(saveFile)) {
            TransferHelper.DeleteFile(saveFile);
        }
        string userFile = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(userFile)) {
            TransferHelper.DeleteFile(userFile);
        }
        // The backup file resolves through GetBackupFile rather than GetDocumentsFile, so it sits
        // in a different folder from the other four.
        string backupFile = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
        if(TransferHelper.PathExists(backupFile)) {
            TransferHelper.DeleteFile(backupFile);
        }
        string tokenFile = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        if(TransferHelper.PathExists(tokenFile)) {
            TransferHelper.DeleteFile(tokenFile);
        }
        string dataConnectFile = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(dataConnectFile)) {
            TransferHelper.DeleteFile(dataConnectFile);
        }
    }
    /// <summary>
    /// Timeout has no field of its own. GetTimeout, ReadTimeout and FetchTimeout all return gems,
    /// and SetTimeout writes it.
    /// </summary>
    public uint GetTimeout () {
        return gems;
    }
    public void SetBitrate (uint value) {
        bitrate = value;
    }
    /// <summary>
    /// Writes the data-connect file. The ActivationBinder carries the callback and this instance as
    /// Owner, and WriteIdAndLabel plus two of its handlers go to DispatchTypedWithTimeout with the
    /// final flag true. The callback may be null; reporting to it is left to the binder's handlers.
    /// </summary>
    public void BeginUpload (System.Action<bool> callback = null) {
        ActivationBinder context = new ActivationBinder();
        context.Callback = callback;
        context.Owner = this;
        // The folder is created before the path is resolved and dispatched. BeginExport does the
        // same for the backup folder.
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteIdAndLabel, context.SignalDeactivatedFromArgs, context.SignalActivated2, true);
    }
    public void SetTimeout (uint value) {
        gems = value;
    }
    /// <summary>
    /// Same flow as BeginUpload, but it targets the token file with a ProfileUploadContext, whose
    /// callback field is StateChanged. BeginSaveLocal and BeginSaveCopy use the same file and
    /// context type and differ only in the writer and handlers passed. All three pass the final
    /// flag true.
    /// </summary>
    public void BeginSaveRemote (System.Action<bool> callback = null) {
        ProfileUploadContext context = new ProfileUploadContext();
        context.StateChanged = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteKeyAndLabel, context.SignalActivatedFromArgs7, context.SignalActivated11, true);
    }
    public string GetNotes () {
        return country;
    }
    /// <summary>
    /// HasIndexFile, HasUserSaveFile, HasIndexPart and HasIndexCopy all test the same user save
    /// file. BeginIndexCheck, BeginIndexSync, BeginIndexLoad and both cleanup methods use that
    /// file.
    /// </summary>
    public bool HasIndexFile () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName));
    }
    public uint GetHeight () {
        return height;
    }
    /// <summary>
    /// A new instance starts with numbers at zero, strings empty and Mode at HiFast. That is
    /// neither the Normal mode ResetToNormal sets nor the Fast mode ApplyFastDefaults sets, so
    /// callers who want the Default values must call one of those.
    /// </summary>
    public ActivationHost () {
        UserId = string.Empty;
        Parallelism = 0;
        Bitrate = 0;
        Score = 0;
        Stars = 0;
        Energy = 0;
        Gems = 0;
        Hints = 0;
        Shields = 0;
        Coins = 0;
        Label = string.Empty;
        Region = string.Empty;
        Channels = 0;
        Mode = SyncState.HiFast;
        Avatar = string.Empty;
        Guild = string.Empty;
        Email = string.Empty;
        Format = string.Empty;
        Locale = string.Empty;
        Notes = string.Empty;
    }
    /// <summary>
    /// HasManifestFile and HasManifestCache run the same check on the backup file that BeginExport
    /// writes.
    /// </summary>
    public bool HasManifestFile () {
        return TransferHelper.PathExists(GameHelper.GetBackupFile(AppStrings.BackupSaveFileName));
    }
    public void BeginSaveLocal (System.Action<bool> callback = null) {
        ProfileUploadContext context = new ProfileUploadContext();
        context.StateChanged = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteTitleAndValue, context.SignalActivatedFromArgs3, context.SignalActivated10, true);
    }
    public uint GetBitrate () {
        return bitrate;
    }
    /// <summary>
    /// Offset is stored in hints; SetOffset, AssignOffset and GetOffset all use that field.
    /// </summary>
    public void SetOffset (uint value) {
        hints = value;
    }
    public SyncState Mode {
        get {
            return mode;
        }
        set {
            mode = value;
        }
    }
    public uint ReadTimeout () {
        return gems;
    }
    /// <summary>
    /// SetOutputPath, AssignOutputPath, StoreOutputPath and AssignOutputName all write the same
    /// outputPath field.
    /// </summary>
    public void SetOutputPath (string value) {
        outputPath = value;
    }
    public uint GetOffset () {
        return hints;
    }
    public uint ReadHeight () {
        return height;
    }
    public string Format {
        get {
            return format;
        }
        set {
            format = value;
        }
    }
    /// <summary>
    /// Parallelism is kept in the level field, which it shares with the Parallelism property and
    /// ReadParallelism.
    /// </summary>
    public int GetParallelism () {
        return level;
    }
    public bool HasUserSaveFile () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName));
    }
    public string GetCodec () {
        return codec;
    }
    public void SetMode (SyncState value) {
        mode = value;
    }
    public void SetSourcePath (string value) {
        sourcePath = value;
    }
    public void AssignOutputPath (string value) {
        outputPath = value;
    }
    /// <summary>
    /// Export targets the backup folder, so it creates that folder rather than the documents one.
    /// The ExportState context keeps the callback and Owner, and the final flag passed is false.
    /// </summary>
    public void BeginExport (System.Action<bool> callback = null) {
        ExportState context = new ExportState();
        context.Callback = callback;
        context.Owner = this;
        GameHelper.CreateBackupFolder();
        string path = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteHoanRecord, context.DeactivateFromArgs, context.ActivateNow, false);
    }
    public void SetHeight (uint value) {
        height = value;
    }
    public string GetOutputPath () {
        return outputPath;
    }
    /// <summary>
    /// Notes is backed by the country field, the same one that GetNotes and SetNotes use and that
    /// ProfileUploadContext.WriteHeader sends out.
    /// </summary>
    public string Notes {
        get {
            return country;
        }
        set {
            country = value;
        }
    }
    public void SetDescription (string value) {
        description = value;
    }
    public string GetLabel () {
        return label;
    }
    /// <summary>
    /// Reads the data-connect file only if it exists, passing ApplyEighthPair and two handlers to
    /// PublishTypedWithTimeout with the final flag false. When the file is missing, nothing is
    /// published and the callback gets false at once.
    /// </summary>
    public void BeginValidation (System.Action<bool> callback = null) {
        ScoreDownloadContext context = new ScoreDownloadContext();
        context.StateChanged = callback;
        context.Owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, context.ApplyEighthPair, context.RaiseDeactivatedFromArgsSeventh, context.RaiseActivatedTwelfth, false);
        } else {
            // The callback parameter defaults to null, so it is checked before the call.
            if (context.StateChanged != null) {
                context.StateChanged(false);
            }
        }
    }
    public string ReadCodec () {
        return codec;
    }
    /// <summary>
    /// Writes the main save file with an ImportState context and its WriteOrderedRecord writer,
    /// with the final flag false.
    /// </summary>
    public void BeginRefresh (System.Action<bool> callback = null) {
        ImportState context = new ImportState();
        context.Callback = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteOrderedRecord, context.ReportFailureEvent, context.ReportResumed, false);
    }
    public void SetDelay (uint value) {
        delay = value;
    }
    public uint ReadBitrate () {
        return bitrate;
    }
    /// <summary>
    /// BeginIndexCheck, BeginIndexSync and BeginIndexLoad all write the user save file through a
    /// LevelUploadContext, whose callback field is Changed. They differ only in the writer
    /// (WriteDelayFrame, WriteEqualizerFrame, WriteRegionFrame) and its handlers, so all three
    /// target the same path.
    /// </summary>
    public void BeginIndexCheck (System.Action<bool> callback = null) {
        LevelUploadContext context = new LevelUploadContext();
        context.Changed = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteDelayFrame, context.ReportSynced, context.ReportIdle, false);
    }
    public void AssignOffset (uint value) {
        hints = value;
    }
    public bool HasIndexPart () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName));
    }
    /// <summary>
    /// SetWidth, AssignWidth and SetWidthValue, along with the ReadWidth getter, all use the score
    /// field.
    /// </summary>
    public void SetWidth (uint value) {
        score = value;
    }
    /// <summary>
    /// Same data-connect read as BeginValidation, but with ApplySeventhPair, different handlers and
    /// the final flag true. When the file is missing the callback receives true, whereas
    /// BeginValidation reports false in the same case.
    /// </summary>
    public void BeginValidationSync (System.Action<bool> callback = null) {
        ScoreDownloadContext context = new ScoreDownloadContext();
        context.StateChanged = callback;
        context.Owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, context.ApplySeventhPair, context.RaiseDeactivatedFromArgs, context.RaiseActivatedSecond, true);
        } else {
            if (context.StateChanged != null) {
                context.StateChanged(true);
            }
        }
    }
    public void SetChannels (uint value) {
        channels = value;
    }
    public void AssignChannels (uint value) {
        channels = value;
    }
    /// <summary>
    /// Reads the user save file through a ChannelClosure, whose callback field is Completed; a
    /// missing file reports false at once. BeginCleanupIndex follows the same path with
    /// ApplyStatusA and SignalReadyFalseA, but it passes the same SignalReadyTrueA as its third
    /// argument.
    /// </summary>
    public void BeginCleanup (System.Action<bool> callback = null) {
        ChannelClosure context = new ChannelClosure();
        context.Completed = callback;
        context.Owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, context.ApplyHeaderA, context.SignalReadyFalseE, context.SignalReadyTrueA, false);
        } else {
            if (context.Completed != null) {
                context.Completed(false);
            }
        }
    }
    /// <summary>
    /// GetComment returns the avatar field.
    /// </summary>
    public string GetComment () {
        return avatar;
    }
    public void AssignDescription (string value) {
        description = value;
    }
    public string GetDescription () {
        return description;
    }
    /// <summary>
    /// HasIndexData and HasCacheFile both test the token file written by BeginSaveRemote,
    /// BeginSaveLocal and BeginSaveCopy.
    /// </summary>
    public bool HasIndexData () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName));
    }
    public void StoreOutputPath (string value) {
        outputPath = value;
    }
    public void BeginIndexSync (System.Action<bool> callback = null) {
        LevelUploadContext context = new LevelUploadContext();
        context.Changed = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteEqualizerFrame, context.ReportBookmarked, context.ReportPeaked, false);
    }
    public uint FetchTimeout () {
        return gems;
    }
    public void AssignOutputName (string value) {
        outputPath = value;
    }
    public void BeginIndexLoad (System.Action<bool> callback = null) {
        LevelUploadContext context = new LevelUploadContext();
        context.Changed = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteRegionFrame, context.ReportSolo, context.ReportSkipped, false);
    }
    /// <summary>
    /// This is the third writer for the token file, using WriteCountAndValue3 with
    /// SignalDeactivatedFromArgs2 and SignalDeactivated14. Like the other token-file writes, it
    /// passes the final flag true.
    /// </summary>
    public void BeginSaveCopy (System.Action<bool> callback = null) {
        ProfileUploadContext context = new ProfileUploadContext();
        context.StateChanged = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteCountAndValue3, context.SignalDeactivatedFromArgs2, context.SignalDeactivated14, true);
    }
    /// <summary>
    /// Applies the Default constants through setter methods and ends with Mode set to Fast. For
    /// example, afterwards GetBitrate returns 100, GetOffset returns 1 through hints, and Channels
    /// returns 1.
    /// </summary>
    public void ApplyFastDefaults () {
        SetBitrate(DefaultBitrate);
        SetScore(DefaultWidth);
        SetStars(DefaultHeight);
        SetOffset(DefaultOffset);
        SetShields(DefaultDepth);
        AssignChannels(DefaultChannels);
        Mode = SyncState.Fast;
    }
    public uint Bitrate {
        get {
            return bitrate;
        }
        set {
            bitrate = value;
        }
    }
    public void AssignWidth (uint value) {
        score = value;
    }
    /// <summary>
    /// HasSidecarFile and HasSidecarIndex test the main save file that BeginRefresh writes.
    /// </summary>
    public bool HasSidecarFile () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.SaveFileName));
    }
    public string GetFormat () {
        return format;
    }
    public void AssignHeight (uint value) {
        height = value;
    }
    public bool HasCacheFile () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName));
    }
    public void SetFormat (string value) {
        format = value;
    }
    public void AssignDelay (uint value) {
        delay = value;
    }
    /// <summary>
    /// HasOutputFile and HasOutputCache test the data-connect file. BeginUpload and BeginInitialize
    /// write it, and both validation methods read it.
    /// </summary>
    public bool HasOutputFile () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName));
    }
    public void PurgeTempFiles () {
        string saveFile = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
        if(TransferHelper.PathExists(saveFile)) {
            TransferHelper.DeleteFile(saveFile);
        }
        string userFile = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(userFile)) {
            TransferHelper.DeleteFile(userFile);
        }
        string backupFile = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
        if(TransferHelper.PathExists(backupFile)) {
            TransferHelper.DeleteFile(backupFile);
        }
        string tokenFile = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        if(TransferHelper.PathExists(tokenFile)) {
            TransferHelper.DeleteFile(tokenFile);
        }
        string dataConnectFile = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(dataConnectFile)) {
            TransferHelper.DeleteFile(dataConnectFile);
        }
    }
    public void BeginCleanupIndex (System.Action<bool> callback = null) {
        ChannelClosure context = new ChannelClosure();
        context.Completed = callback;
        context.Owner = this;
        string path = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(path)) {
            TransferHelper.PublishTypedWithTimeout(path, context.ApplyStatusA, context.SignalReadyFalseA, context.SignalReadyTrueA, false);
        } else {
            if (context.Completed != null) {
                context.Completed(false);
            }
        }
    }
    public uint Channels {
        get {
            return channels;
        }
        set {
            channels = value;
        }
    }
    public bool HasManifestCache () {
        return TransferHelper.PathExists(GameHelper.GetBackupFile(AppStrings.BackupSaveFileName));
    }
    public uint ReadWidth () {
        return score;
    }
    /// <summary>
    /// Sets the same values as ApplyFastDefaults, but through properties, and ends in Normal mode.
    /// For example, Bitrate becomes 100 and Channels becomes 1.
    /// </summary>
    public void ResetToNormal () {
        Bitrate = DefaultBitrate;
        Score = DefaultWidth;
        Stars = DefaultHeight;
        Hints = DefaultOffset;
        Shields = DefaultDepth;
        Channels = DefaultChannels;
        Mode = SyncState.Normal;
    }
    public bool HasIndexCopy () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName));
    }
    public void AssignFormat (string value) {
        format = value;
    }
    /// <summary>
    /// This is the second writer for the data-connect file: WriteLabelAndValue with
    /// DeactivateOnArgsAlt and ActivateFifth. It passes the final flag false, where BeginUpload
    /// passes true.
    /// </summary>
    public void BeginInitialize (System.Action<bool> callback = null) {
        ActivationBinder context = new ActivationBinder();
        context.Callback = callback;
        context.Owner = this;
        GameHelper.CreateDocumentsFolder();
        string path = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        TransferHelper.DispatchTypedWithTimeout(path, context.WriteLabelAndValue, context.DeactivateOnArgsAlt, context.ActivateFifth, false);
    }
    public void PurgeOutputFiles () {
        string saveFile = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
        if(TransferHelper.PathExists(saveFile)) {
            TransferHelper.DeleteFile(saveFile);
        }
        string userFile = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
        if(TransferHelper.PathExists(userFile)) {
            TransferHelper.DeleteFile(userFile);
        }
        string backupFile = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
        if(TransferHelper.PathExists(backupFile)) {
            TransferHelper.DeleteFile(backupFile);
        }
        string tokenFile = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
        if(TransferHelper.PathExists(tokenFile)) {
            TransferHelper.DeleteFile(tokenFile);
        }
        string dataConnectFile = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
        if(TransferHelper.PathExists(dataConnectFile)) {
            TransferHelper.DeleteFile(dataConnectFile);
        }
    }
    public bool HasSidecarIndex () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.SaveFileName));
    }
    public void SetNotes (string value) {
        country = value;
    }
    public int Parallelism {
        get {
            return level;
        }
        set {
            level = value;
        }
    }
    public bool HasOutputCache () {
        return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName));
    }
    public uint ReadDelay () {
        return delay;
    }
    public string GetAuthor () {
        return author;
    }
    public void SetWidthValue (uint value) {
        score = value;
    }
    public void SetDepth (uint value) {
        depth = value;
    }
    public void SetLabel (string value) {
        label = value;
    }
    public void AssignSourcePath (string value) {
        sourcePath = value;
    }
    public string ReadCodecName () {
        return codec;
    }
    public string Label {
        get {
            return label;
        }
        set {
            label = value;
        }
    }
    public int ReadParallelism () {
        return level;
    }
    public void AssignDepth (uint value) {
        depth = value;
    }
    private sealed partial class ProfileUploadContext {
        /// <summary>
        /// The error is reported as false, unlike HandleDone, so StateChanged can tell
        /// a failed write from a finished one.
        /// </summary>
        internal void HandleError (FileHelper.FileError error) {
            // StateChanged is optional, so when it is null the error is dropped without further
            // effect.
            if (StateChanged != null) {
                StateChanged(false);
            }
        }
        /// <summary>
        /// Writes two strings in a fixed order, the locale name first and then Notes (the country
        /// field), both read from Owner. Owner must be set before this runs, as each Begin method
        /// does right after creating the context; otherwise the member calls throw.
        /// </summary>
        internal void WriteHeader (FileHelper.IFileWriter writer) {
            writer.Write16(Owner.GetLocaleName());
            writer.Write16(Owner.Notes);
        }
        /// <summary>
        /// Reports success as true when a callback is present.
        /// </summary>
        internal void HandleDone () {
            if (StateChanged != null) {
                StateChanged(true);
            }
        }
    }
}
