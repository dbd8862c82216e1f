/*
 * Holds a player's profile values in private fields and moves them to and from save files through
 * a file-transfer helper. Most fields can be reached through several aliases, a property plus
 * Get/Set methods, so a write through one alias changes what every other alias for that field
 * returns. Each Download/Refresh method builds a context object carrying this instance and the
 * caller's callback, checks that its file exists, and passes a reader, an error handler and a
 * completion handler to TransferHelper.PublishTypedWithTimeout. Each Upload/Push/Send method first
 * creates the documents folder, then passes a writer to DispatchTypedWithTimeout. ClearLocalData
 * and ResetLocalData delete all five save files.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
public partial class ActivationHost
{
	/// <summary>
	/// The deck, area and stage the battle test starts with.
	/// </summary>
	public uint DeckNo { get; set; }

	public uint AreaNo { get; set; }

	public uint StageNo { get; set; }

	/// <summary>
	/// Every backing field is hidden from debugger variable windows, so inspect these values
	/// through their accessors while debugging. The field names do not match the accessors that use
	/// them. This field backs UserId, GetUserId and SetUserId.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string sourcePath;

	/// <summary>
	/// Five members write this field with a plain assignment and no range check: SetCoins,
	/// SetCoinsFromServer, ApplyCoins, SetCoinBalance and the Coins setter. Whichever runs last
	/// wins. Coins, GetCoins and GetCoinCount all read it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint coins;

	/// <summary>
	/// This is the only signed numeric field, read and written through GetLevel and SetLevel.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int level;

	/// <summary>
	/// Backs GetXp and SetXp.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint bitrate;

	/// <summary>
	/// Backs the Score property and also SetScore, SetScoreFromServer, GetScore and GetScoreValue,
	/// which all share one value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint score;

	/// <summary>
	/// Backs Stars and SetStars.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint height;

	/// <summary>
	/// Backs Energy and GetEnergy.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint depth;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint gems;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint hints;

	/// <summary>
	/// Backs Shields, SetShields, SetShieldCount and GetShields.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint delay;

	/// <summary>
	/// GetDisplayName and GetNickname both return this same value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;

	/// <summary>
	/// Backs Region, SetRegion, GetRegion and GetRegionCode. The two getters return the identical
	/// string, with no code conversion.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string outputPath;

	/// <summary>
	/// Six getters read this one field: GetRank, GetRankLevel, GetRankCode, GetRankBadge,
	/// GetRankTier and GetRankPosition. Three setters write it: SetRank, SetRankValue and
	/// SetRankPosition. A rank change made through any of them shows up in all six getters.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint channels;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ActivationHost.SyncState mode;

	/// <summary>
	/// Avatar, SetAvatar, SetAvatarUrl and SetAvatarPath all assign this field unchanged. Nothing
	/// here tells a URL from a path.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string avatar;

	/// <summary>
	/// Backs Guild, GetGuild, GetGuildName, GetGuildTag, SetGuild and SetGuildName.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string author;

	/// <summary>
	/// Backs Email, GetEmail, SetEmail, SetEmailAddress and SetEmailValue. No format check is
	/// applied.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string codec;

	/// <summary>
	/// Backs SetSession, SetSessionToken, GetSession and GetSessionId.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string format;

	/// <summary>
	/// Backs Locale, GetLocale, GetLocaleName, SetLocale, SetLocaleFromSync and SetLocaleCode.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string description;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string country;

	[SpecialName]
	public string GetDisplayName()
	{
		return this.label;
	}

	[SpecialName]
	public void SetLevel(int value)
	{
		this.level = value;
	}

	public uint Score
	{
		get
		{
			return this.score;
		}
		set
		{
			this.score = value;
		}
	}

	[SpecialName]
	public uint GetEnergy()
	{
		return this.depth;
	}

	[SpecialName]
	public uint GetRank()
	{
		return this.channels;
	}

	public string Region
	{
		get
		{
			return this.outputPath;
		}
		set
		{
			this.outputPath = value;
		}
	}

	/// <summary>
	/// Loads from the user save file in the documents folder. The context object carries Owner so
	/// its handlers can reach this instance, and it carries the optional callback.
	/// DownloadProfileSnapshot follows the same path with a different reader.
	/// </summary>
	public void DownloadProfile(Action<bool> callback = null)
	{
		ActivationHost.ChannelClosure context = new ActivationHost.ChannelClosure
		{
			Owner = this,
			Completed = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			// The arguments are the reader applied to the file's contents, the handler for a
			// FileError, the handler run on completion, and a final flag passed as true here.
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.ApplyHeaderA), new Action<FileHelper.FileError>(context.SignalReadyFalseB), new Action(context.SignalReadyTrueE), true);
		}
		else if (context.Completed != null)
		{
			// A missing file reports false at once, without touching the transfer helper. With no
			// callback, nothing happens.
			context.Completed(false);
		}
	}

	/// <summary>
	/// Resolves its path with GetBackupFile rather than GetDocumentsFile, so this file lives apart
	/// from the other four save files. RefreshSettings reads the same file with a different reader.
	/// </summary>
	public void DownloadSettings(Action<bool> callback = null)
	{
		ActivationHost.CallbackBinder context = new ActivationHost.CallbackBinder
		{
			Owner = this,
			Callback = callback
		};
		string key = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.LoadRangeStateFromReader), new Action<FileHelper.FileError>(context.SignalTrueH), new Action(context.ForwardHandlerC), false);
		}
		else if (context.Callback != null)
		{
			context.Callback(false);
		}
	}

	[SpecialName]
	public string GetGuild()
	{
		return this.author;
	}

	/// <summary>
	/// Reads the same save file as RefreshLevels, but passes true as the final flag.
	/// </summary>
	public void DownloadLevels(Action<bool> callback = null)
	{
		ActivationHost.CallbackRelay context = new ActivationHost.CallbackRelay
		{
			Owner = this,
			Callback = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.LoadAccountWithAudit), new Action<FileHelper.FileError>(context.OnFailureNoticeJ), new Action(context.RaiseStartedTrue), true);
		}
		else if (context.Callback != null)
		{
			// A missing level file is reported as true here, while RefreshLevels reports false for
			// the same missing file. Callers of each must expect the opposite result.
			context.Callback(true);
		}
	}

	/// <summary>
	/// Writes the token save file, which DownloadProfileRecord later reads. PushProfile and
	/// SendProfile write the same file with other writer delegates, so the last of the three to run
	/// decides its contents.
	/// </summary>
	public void UploadProfile(Action<bool> callback = null)
	{
		ActivationHost.ProfileUploadContext context = new ActivationHost.ProfileUploadContext
		{
			Owner = this,
			StateChanged = callback
		};
		// The write path does not check for existence first, so the folder is created before
		// dispatching to make sure the target directory is there.
		GameHelper.CreateDocumentsFolder();
		string key = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		TransferHelper.DispatchTypedWithTimeout(key, new Action<FileHelper.IFileWriter>(context.WriteNameAndLabel), new Action<FileHelper.FileError>(context.SignalDeactivatedFromArgs), new Action(context.SignalDeactivated5), false);
	}

	/// <summary>
	/// Unlike DownloadLevels, this method uses a different reader, passes false as the final flag,
	/// and reports false when the file is missing.
	/// </summary>
	public void RefreshLevels(Action<bool> callback = null)
	{
		ActivationHost.CallbackRelay context = new ActivationHost.CallbackRelay
		{
			Owner = this,
			Callback = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
		if (TransferHelper.PathExists(key))
		{
			// Shares the CallbackRelay context type with DownloadLevels, but binds a different set
			// of reader and handler methods.
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.LoadExtendedAccountRecord), new Action<FileHelper.FileError>(context.OnFailureNoticeF), new Action(context.RaiseSuccessD), false);
		}
		else if (context.Callback != null)
		{
			context.Callback(false);
		}
	}

	[SpecialName]
	public void SetEmail(string value)
	{
		this.codec = value;
	}

	[SpecialName]
	public void SetCoins(uint value)
	{
		this.coins = value;
	}

	[SpecialName]
	public void SetXp(uint value)
	{
		this.bitrate = value;
	}

	[SpecialName]
	public uint GetCoins()
	{
		return this.coins;
	}

	[SpecialName]
	public uint GetGems()
	{
		return this.gems;
	}

	public string Avatar
	{
		get
		{
			return this.avatar;
		}
		set
		{
			this.avatar = value;
		}
	}

	[SpecialName]
	public void SetScore(uint value)
	{
		this.score = value;
	}

	[SpecialName]
	public void SetSession(string value)
	{
		this.format = value;
	}

	[SpecialName]
	public string GetRegion()
	{
		return this.outputPath;
	}

	[SpecialName]
	public string GetRegionCode()
	{
		return this.outputPath;
	}

	[SpecialName]
	public void SetCoinsFromServer(uint value)
	{
		this.coins = value;
	}

	[SpecialName]
	public void ApplyCoins(uint value)
	{
		this.coins = value;
	}

	[SpecialName]
	public void SetUserId(string value)
	{
		this.sourcePath = value;
	}

	/// <summary>
	/// Same flow as UploadProfile, including the folder creation and the token save file, but it
	/// binds a different writer and different handlers.
	/// </summary>
	public void PushProfile(Action<bool> callback = null)
	{
		ActivationHost.ProfileUploadContext context = new ActivationHost.ProfileUploadContext
		{
			Owner = this,
			StateChanged = callback
		};
		GameHelper.CreateDocumentsFolder();
		string key = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		TransferHelper.DispatchTypedWithTimeout(key, new Action<FileHelper.IFileWriter>(context.WriteNameAndValue2), new Action<FileHelper.FileError>(context.SignalDeactivatedFromArgs17), new Action(context.SignalActivated7), false);
	}

	/// <summary>
	/// Same file and existence rule as DownloadSettings, with a different reader and completion
	/// handler. A missing backup file reports false.
	/// </summary>
	public void RefreshSettings(Action<bool> callback = null)
	{
		ActivationHost.CallbackBinder context = new ActivationHost.CallbackBinder
		{
			Owner = this,
			Callback = callback
		};
		string key = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.ApplyBodyI), new Action<FileHelper.FileError>(context.RaiseDisabledOnChange), new Action(context.ForwardHandlerD), false);
		}
		else if (context.Callback != null)
		{
			context.Callback(false);
		}
	}

	public uint Hints
	{
		get
		{
			return this.hints;
		}
		set
		{
			this.hints = value;
		}
	}

	public uint Stars
	{
		get
		{
			return this.height;
		}
		set
		{
			this.height = value;
		}
	}

	[SpecialName]
	public string GetNickname()
	{
		return this.label;
	}

	[SpecialName]
	public void SetRegion(string value)
	{
		this.outputPath = value;
	}

	[SpecialName]
	public string GetCountry()
	{
		return this.country;
	}

	/// <summary>
	/// Reads the file that UploadScores writes. When that file is missing, the callback gets true.
	/// </summary>
	public void DownloadScores(Action<bool> callback = null)
	{
		ActivationHost.ScoreDownloadContext context = new ActivationHost.ScoreDownloadContext
		{
			Owner = this,
			StateChanged = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.ApplyEighteenthPair), new Action<FileHelper.FileError>(context.RaiseDeactivatedFromArgsFourth), new Action(context.RaiseActivatedEleventh), false);
		}
		else if (context.StateChanged != null)
		{
			context.StateChanged(true);
		}
	}

	[SpecialName]
	public string GetLocale()
	{
		return this.description;
	}

	public string Email
	{
		get
		{
			return this.codec;
		}
		set
		{
			this.codec = value;
		}
	}

	[SpecialName]
	public void SetGuild(string value)
	{
		this.author = value;
	}

	/// <summary>
	/// Only checks that the scores file exists, not that it can be read. HasScoreData and
	/// IsScoreCached perform the identical check.
	/// </summary>
	public bool HasScores()
	{
		return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName));
	}

	/// <summary>
	/// A third writer for the token save file, alongside UploadProfile and PushProfile.
	/// </summary>
	public void SendProfile(Action<bool> callback = null)
	{
		ActivationHost.ProfileUploadContext context = new ActivationHost.ProfileUploadContext
		{
			Owner = this,
			StateChanged = callback
		};
		GameHelper.CreateDocumentsFolder();
		string key = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		TransferHelper.DispatchTypedWithTimeout(key, new Action<FileHelper.IFileWriter>(context.WriteTitleAndValue), new Action<FileHelper.FileError>(context.SignalActivatedFromArgs7), new Action(context.SignalActivated12), false);
	}

	[SpecialName]
	public void SetCoinBalance(uint value)
	{
		this.coins = value;
	}

	[SpecialName]
	public uint GetRankLevel()
	{
		return this.channels;
	}

	[SpecialName]
	public uint GetScore()
	{
		return this.score;
	}

	[SpecialName]
	public string GetSession()
	{
		return this.format;
	}

	public bool HasScoreData()
	{
		return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName));
	}

	[SpecialName]
	public string GetLocaleName()
	{
		return this.description;
	}

	public string Guild
	{
		get
		{
			return this.author;
		}
		set
		{
			this.author = value;
		}
	}

	public uint Energy
	{
		get
		{
			return this.depth;
		}
		set
		{
			this.depth = value;
		}
	}

	[SpecialName]
	public void SetShields(uint value)
	{
		this.delay = value;
	}

	[SpecialName]
	public void SetCountry(string value)
	{
		this.country = value;
	}

	[SpecialName]
	public void SetAvatar(string value)
	{
		this.avatar = value;
	}

	[SpecialName]
	public void SetRank(uint value)
	{
		this.channels = value;
	}

	[SpecialName]
	public void SetLocale(string value)
	{
		this.description = value;
	}

	[SpecialName]
	public void SetLocaleFromSync(string value)
	{
		this.description = value;
	}

	[SpecialName]
	public uint GetScoreValue()
	{
		return this.score;
	}

	[SpecialName]
	public uint GetShields()
	{
		return this.delay;
	}

	[SpecialName]
	public void SetRankValue(uint value)
	{
		this.channels = value;
	}

	[SpecialName]
	public void SetEmailAddress(string value)
	{
		this.codec = value;
	}

	[SpecialName]
	public uint GetCoinCount()
	{
		return this.coins;
	}

	/// <summary>
	/// Differs from DownloadProfile only in binding ApplyStatusA instead of ApplyHeaderA as the
	/// reader. The file, handlers, flag and missing-file result are all the same.
	/// </summary>
	public void DownloadProfileSnapshot(Action<bool> callback = null)
	{
		ActivationHost.ChannelClosure context = new ActivationHost.ChannelClosure
		{
			Owner = this,
			Completed = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.ApplyStatusA), new Action<FileHelper.FileError>(context.SignalReadyFalseB), new Action(context.SignalReadyTrueE), true);
		}
		else if (context.Completed != null)
		{
			context.Completed(false);
		}
	}

	public string UserId
	{
		get
		{
			return this.sourcePath;
		}
		set
		{
			this.sourcePath = value;
		}
	}

	/// <summary>
	/// Removes, in order, the level save, user save, backup, token and scores files. Each file is
	/// checked for existence first, so files already gone are skipped, and with none present the
	/// call does nothing. ResetLocalData performs the same steps.
	/// </summary>
	public void ClearLocalData()
	{
		string path = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
		if (TransferHelper.PathExists(path))
		{
			TransferHelper.DeleteFile(path);
		}
		string path2 = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
		if (TransferHelper.PathExists(path2))
		{
			TransferHelper.DeleteFile(path2);
		}
		// The backup file is resolved with GetBackupFile, so it is deleted from its own location.
		string path3 = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
		if (TransferHelper.PathExists(path3))
		{
			TransferHelper.DeleteFile(path3);
		}
		string path4 = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		if (TransferHelper.PathExists(path4))
		{
			TransferHelper.DeleteFile(path4);
		}
		string path5 = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
		if (TransferHelper.PathExists(path5))
		{
			TransferHelper.DeleteFile(path5);
		}
	}

	public uint Shields
	{
		get
		{
			return this.delay;
		}
		set
		{
			this.delay = value;
		}
	}

	[SpecialName]
	public uint GetRankCode()
	{
		return this.channels;
	}

	/// <summary>
	/// Writes to the user save file, which DownloadProfile and DownloadProfileSnapshot read. It
	/// does not write the level save file that DownloadLevels and RefreshLevels read.
	/// </summary>
	public void UploadLevels(Action<bool> callback = null)
	{
		ActivationHost.LevelUploadContext context = new ActivationHost.LevelUploadContext
		{
			Owner = this,
			Changed = callback
		};
		GameHelper.CreateDocumentsFolder();
		string key = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
		TransferHelper.DispatchTypedWithTimeout(key, new Action<FileHelper.IFileWriter>(context.WriteRegionFrame), new Action<FileHelper.FileError>(context.ReportTempoSet), new Action(context.ReportSkipped), false);
	}

	[SpecialName]
	public void SetSessionToken(string value)
	{
		this.format = value;
	}

	[SpecialName]
	public void SetScoreFromServer(uint value)
	{
		this.score = value;
	}

	public uint Gems
	{
		get
		{
			return this.gems;
		}
		set
		{
			this.gems = value;
		}
	}

	[SpecialName]
	public uint GetGemCount()
	{
		return this.gems;
	}

	[SpecialName]
	public void SetLocaleCode(string value)
	{
		this.description = value;
	}

	[SpecialName]
	public void SetShieldCount(uint value)
	{
		this.delay = value;
	}

	[SpecialName]
	public string GetSessionId()
	{
		return this.format;
	}

	[SpecialName]
	public void SetAvatarUrl(string value)
	{
		this.avatar = value;
	}

	public bool IsScoreCached()
	{
		return TransferHelper.PathExists(GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName));
	}

	[SpecialName]
	public void SetGuildName(string value)
	{
		this.author = value;
	}

	[SpecialName]
	public void SetEmailValue(string value)
	{
		this.codec = value;
	}

	[SpecialName]
	public uint GetXp()
	{
		return this.bitrate;
	}

	public string Locale
	{
		get
		{
			return this.description;
		}
		set
		{
			this.description = value;
		}
	}

	[SpecialName]
	public string GetEmail()
	{
		return this.codec;
	}

	/// <summary>
	/// Reads the token save file written by UploadProfile, PushProfile and SendProfile. A missing
	/// file reports false.
	/// </summary>
	public void DownloadProfileRecord(Action<bool> callback = null)
	{
		ActivationHost.InboundHandlers context = new ActivationHost.InboundHandlers
		{
			Owner = this,
			StateChanged = callback
		};
		string key = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		if (TransferHelper.PathExists(key))
		{
			TransferHelper.PublishTypedWithTimeout(key, new Action<FileHelper.IFileReader>(context.ApplyPairMN), new Action<FileHelper.FileError>(context.RaiseDeactivatedFromArgs), new Action(context.RaiseActivatedSecond), false);
		}
		else if (context.StateChanged != null)
		{
			context.StateChanged(false);
		}
	}

	[SpecialName]
	public uint GetRankBadge()
	{
		return this.channels;
	}

	[SpecialName]
	public int GetLevel()
	{
		return this.level;
	}

	[SpecialName]
	public void SetAvatarPath(string value)
	{
		this.avatar = value;
	}

	[SpecialName]
	public uint GetRankTier()
	{
		return this.channels;
	}

	[SpecialName]
	public uint GetRankPosition()
	{
		return this.channels;
	}

	[SpecialName]
	public string GetUserId()
	{
		return this.sourcePath;
	}

	/// <summary>
	/// Deletes the same five files in the same order as ClearLocalData, each only if it exists.
	/// </summary>
	public void ResetLocalData()
	{
		string path = GameHelper.GetDocumentsFile(AppStrings.SaveFileName);
		if (TransferHelper.PathExists(path))
		{
			TransferHelper.DeleteFile(path);
		}
		string path2 = GameHelper.GetDocumentsFile(AppStrings.UserSaveFileName);
		if (TransferHelper.PathExists(path2))
		{
			TransferHelper.DeleteFile(path2);
		}
		string path3 = GameHelper.GetBackupFile(AppStrings.BackupSaveFileName);
		if (TransferHelper.PathExists(path3))
		{
			TransferHelper.DeleteFile(path3);
		}
		string path4 = GameHelper.GetDocumentsFile(AppStrings.TokenSaveFileName);
		if (TransferHelper.PathExists(path4))
		{
			TransferHelper.DeleteFile(path4);
		}
		string path5 = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
		if (TransferHelper.PathExists(path5))
		{
			TransferHelper.DeleteFile(path5);
		}
	}

	[SpecialName]
	public void SetRankPosition(uint value)
	{
		this.channels = value;
	}

	[SpecialName]
	public string GetGuildName()
	{
		return this.author;
	}

	/// <summary>
	/// Writes the scores file that DownloadScores reads. Once this write creates the file,
	/// HasScores, HasScoreData and IsScoreCached return true.
	/// </summary>
	public void UploadScores(Action<bool> callback = null)
	{
		ActivationHost.ActivationBinder context = new ActivationHost.ActivationBinder
		{
			Owner = this,
			Callback = callback
		};
		GameHelper.CreateDocumentsFolder();
		string key = GameHelper.GetDocumentsFile(AppStrings.DataConnectSaveFileName);
		TransferHelper.DispatchTypedWithTimeout(key, new Action<FileHelper.IFileWriter>(context.WriteCodeAndValue), new Action<FileHelper.FileError>(context.OnDeactivatedFirst), new Action(context.SignalActivated4), false);
	}

	[SpecialName]
	public void SetStars(uint value)
	{
		this.height = value;
	}

	[SpecialName]
	public string GetGuildTag()
	{
		return this.author;
	}

	/// <summary>
	/// Fifth writer of the coins field, after SetCoins, SetCoinsFromServer, ApplyCoins and
	/// SetCoinBalance.
	/// </summary>
	public uint Coins
	{
		get
		{
			return this.coins;
		}
		set
		{
			this.coins = value;
		}
	}
}
