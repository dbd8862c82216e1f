/*
 * Keeps one uint, rawValue, read out of a data object on top of ObjectReader. ReceiveFlag and
 * every Get and Set method in the class read or write that same field, so a value stored under one
 * name is returned by all the others. Each Apply method first hands the data to one of the base
 * loaders (SetRawData, SetRawDataCopy or SetRawDataAlt) and then reads a single key through
 * GetValue into rawValue, replacing the previous value. The overridden SetRawDataCopy reads
 * receive_flg the same way.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class GameEventData : ObjectReader
{
	/// <summary>
	/// This is the only state the class adds. Each setter overwrites it, so only the last value
	/// written by any Apply or Set call remains.
	/// </summary>
	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint rawValue;

	/// <summary>
	/// Property view of rawValue. ApplyRewardFlag, ApplyLimitFlag, ApplyListImage and the
	/// SetRawDataCopy override write through it.
	/// </summary>
	public uint ReceiveFlag
	{
		get
		{
			return this.rawValue;
		}
		set
		{
			this.rawValue = value;
		}
	}

	public uint GetDataFlag()
	{
		return this.rawValue;
	}

	public void SetTextSuffix(uint value)
	{
		this.rawValue = value;
	}

	public uint GetLimitTime()
	{
		return this.rawValue;
	}

	public void SetAssetFileName(uint value)
	{
		this.rawValue = value;
	}

	/// <summary>
	/// Loads through base.SetRawData, then stores the uint under the given key into rawValue via
	/// SetPopupMessage.
	/// </summary>
	public virtual void ApplyDelimiter(object data)
	{
		base.SetRawData(data);
		this.SetPopupMessage(base.GetValue<uint>(","));
	}

	public uint GetItemThumbnailPath()
	{
		return this.rawValue;
	}

	public uint GetRewardFlag()
	{
		return this.rawValue;
	}

	public void SetTurnId(uint value)
	{
		this.rawValue = value;
	}

	public void SetCountValue(uint value)
	{
		this.rawValue = value;
	}

	public void SetStatusCode(uint value)
	{
		this.rawValue = value;
	}

	public virtual void ApplyTextSuffix(object data)
	{
		base.SetRawData(data);
		this.SetClosingBracket(base.GetValue<uint>("）"));
	}

	/// <summary>
	/// Uses base.SetRawDataCopy, which bypasses this class's override, so receive_flg is not read
	/// here. The limit_time value then becomes rawValue.
	/// </summary>
	public virtual void ApplyLimitTime(object data)
	{
		base.SetRawDataCopy(data);
		this.SetLimitTime(base.GetValue<uint>("limit_time"));
	}

	public virtual void ApplyOpenMenuFlag(object data)
	{
		base.SetRawDataCopy(data);
		this.SetOpenMenu(base.GetValue<uint>("open_menu"));
	}

	public void SetGroupCode(uint value)
	{
		this.rawValue = value;
	}

	public void SetItemImagePath(uint value)
	{
		this.rawValue = value;
	}

	/// <summary>
	/// The key passed to GetValue is used exactly as written. The result is kept through SetUserKey
	/// and comes back from GetUserKey or any other getter.
	/// </summary>
	public virtual void ApplyAssetFile(object data)
	{
		base.SetRawData(data);
		this.SetUserKey(base.GetValue<uint>("ElnotecToitu.acf"));
	}

	public uint GetCountValue()
	{
		return this.rawValue;
	}

	public virtual void ApplyDownload(object data)
	{
		base.SetRawData(data);
		this.SetDownloadPath(base.GetValue<uint>("download/"));
	}

	public uint GetGroupCode()
	{
		return this.rawValue;
	}

	public uint GetStatusCode()
	{
		return this.rawValue;
	}

	/// <summary>
	/// rawValue stays at zero until a loader or setter writes it.
	/// </summary>
	public GameEventData()
	{
	}

	/// <summary>
	/// Loads through base.SetRawDataAlt, the third base loader used in this class, then stores the
	/// value under r.
	/// </summary>
	public virtual void ApplyResultCode(object data)
	{
		base.SetRawDataAlt(data);
		this.SetItemThumbnailPath(base.GetValue<uint>("r"));
	}

	public virtual void ApplyItemImage(object data)
	{
		base.SetRawDataCopy(data);
		this.SetItemImagePath(base.GetValue<uint>("item/mini/item_thum_mini_"));
	}

	public void SetOpenMenu(uint value)
	{
		this.rawValue = value;
	}

	public uint GetOpenMenu()
	{
		return this.rawValue;
	}

	public uint GetDownloadPath()
	{
		return this.rawValue;
	}

	public uint GetBgmPlay()
	{
		return this.rawValue;
	}

	public uint GetEventRaidReward()
	{
		return this.rawValue;
	}

	public virtual void ApplyUserInfo(object data)
	{
		base.SetRawDataAlt(data);
		this.SetUserInfo(base.GetValue<uint>("userInfo"));
	}

	public virtual void ApplyTurnId(object data)
	{
		base.SetRawDataCopy(data);
		this.SetTurnId(base.GetValue<uint>("turnID"));
	}

	public virtual void ApplyItemThumbnail(object data)
	{
		base.SetRawDataCopy(data);
		this.SetItemThumbnailPath(base.GetValue<uint>("item/mini/item_thum_mini_"));
	}

	public virtual void ApplyEventRaid(object data)
	{
		base.SetRawData(data);
		this.SetEventRaidReward(base.GetValue<uint>("eventRaid/receiveReward"));
	}

	public virtual void ApplyBgmPlay(object data)
	{
		base.SetRawData(data);
		this.SetBgmPlay(base.GetValue<uint>("bgm_play"));
	}

	public uint GetUserId()
	{
		return this.rawValue;
	}

	/// <summary>
	/// Stores banner_type through SetDownloadPath. Because every setter writes rawValue,
	/// GetBannerType and GetDownloadPath both return it.
	/// </summary>
	public virtual void ApplyBannerType(object data)
	{
		base.SetRawData(data);
		this.SetDownloadPath(base.GetValue<uint>("banner_type"));
	}

	public uint GetUserKey()
	{
		return this.rawValue;
	}

	public uint GetItemImagePath()
	{
		return this.rawValue;
	}

	public uint GetDownloadFlag()
	{
		return this.rawValue;
	}

	/// <summary>
	/// Reads id. Compare ApplyIdEvent, which reads the upper-case key ID after base.SetRawDataCopy.
	/// </summary>
	public virtual void ApplyId(object data)
	{
		base.SetRawData(data);
		this.SetId(base.GetValue<uint>("id"));
	}

	/// <summary>
	/// Like every getter here, it returns rawValue, whichever key last filled it.
	/// </summary>
	public uint GetValue()
	{
		return this.rawValue;
	}

	public virtual void ApplyMstUnion(object data)
	{
		base.SetRawDataCopy(data);
		this.SetMstUnionId(base.GetValue<uint>("mstUnionID"));
	}

	public uint GetLoginBonusFlag()
	{
		return this.rawValue;
	}

	public uint GetBannerFlag()
	{
		return this.rawValue;
	}

	/// <summary>
	/// Base handling runs before the read of receive_flg, so rawValue holds that key's value after
	/// a call through this override. The Apply methods call base.SetRawDataCopy directly and do not
	/// reach this read.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		this.ReceiveFlag = base.GetValue<uint>("receive_flg");
	}

	public uint GetPopupMessage()
	{
		return this.rawValue;
	}

	public uint GetIdKey()
	{
		return this.rawValue;
	}

	public uint GetDelimiter()
	{
		return this.rawValue;
	}

	public void SetLimitTime(uint value)
	{
		this.rawValue = value;
	}

	public uint GetPopupFlag()
	{
		return this.rawValue;
	}

	public uint GetTextSuffix()
	{
		return this.rawValue;
	}

	public uint GetFriendUserId()
	{
		return this.rawValue;
	}

	public void SetPopupFlag(uint value)
	{
		this.rawValue = value;
	}

	public void SetRewardFlag(uint value)
	{
		this.rawValue = value;
	}

	public uint GetUserInfo()
	{
		return this.rawValue;
	}

	public void SetId(uint value)
	{
		this.rawValue = value;
	}

	public void SetEventDataList(uint value)
	{
		this.rawValue = value;
	}

	public void SetPopupMessage(uint value)
	{
		this.rawValue = value;
	}

	public void SetBannerType(uint value)
	{
		this.rawValue = value;
	}

	public void SetMstUnionId(uint value)
	{
		this.rawValue = value;
	}

	public uint GetListImage()
	{
		return this.rawValue;
	}

	public void SetClosingBracket(uint value)
	{
		this.rawValue = value;
	}

	public uint GetBannerType()
	{
		return this.rawValue;
	}

	public void SetDataFlag(uint value)
	{
		this.rawValue = value;
	}

	public void SetDownloadPath(uint value)
	{
		this.rawValue = value;
	}

	public void SetItemThumbnailPath(uint value)
	{
		this.rawValue = value;
	}

	public void SetValue(uint value)
	{
		this.rawValue = value;
	}

	public void SetEventRaidReward(uint value)
	{
		this.rawValue = value;
	}

	/// <summary>
	/// Reads receiveUserRewardFlg through the ReceiveFlag property after base.SetRawData.
	/// </summary>
	public virtual void ApplyRewardFlag(object data)
	{
		base.SetRawData(data);
		this.ReceiveFlag = base.GetValue<uint>("receiveUserRewardFlg");
	}

	public uint GetTurnId()
	{
		return this.rawValue;
	}

	public virtual void ApplyUserId(object data)
	{
		base.SetRawData(data);
		this.SetUserId(base.GetValue<uint>("userID"));
	}

	public void SetUserKey(uint value)
	{
		this.rawValue = value;
	}

	public void SetUserId(uint value)
	{
		this.rawValue = value;
	}

	/// <summary>
	/// Loads with SetRawDataAlt and stores eventLoginBonusDataList through SetEventDataList.
	/// ApplyFriendUserId and ApplyItemMessage store through the same setter.
	/// </summary>
	public virtual void ApplyLoginBonus(object data)
	{
		base.SetRawDataAlt(data);
		this.SetEventDataList(base.GetValue<uint>("eventLoginBonusDataList"));
	}

	public virtual void ApplyIdEvent(object data)
	{
		base.SetRawDataCopy(data);
		this.SetEventRaidReward(base.GetValue<uint>("ID"));
	}

	/// <summary>
	/// Reads the same key as ApplyUserId, userID, but keeps it via SetUserKey. Both setters end in
	/// rawValue, so with the same data the two methods leave the same value.
	/// </summary>
	public virtual void ApplyUserKeyValue(object data)
	{
		base.SetRawData(data);
		this.SetUserKey(base.GetValue<uint>("userID"));
	}

	public virtual void ApplyCommonArmy(object data)
	{
		base.SetRawDataCopy(data);
		this.SetCommonAllArmy(base.GetValue<uint>("common_all_army"));
	}

	public virtual void ApplyFriendUserId(object data)
	{
		base.SetRawDataAlt(data);
		this.SetEventDataList(base.GetValue<uint>("friendUserID"));
	}

	public void SetFriendUserId(uint value)
	{
		this.rawValue = value;
	}

	public void SetBgmPlay(uint value)
	{
		this.rawValue = value;
	}

	public uint GetCommonArmy()
	{
		return this.rawValue;
	}

	/// <summary>
	/// limitFlg goes into ReceiveFlag, the same field that receive_flg fills in SetRawDataCopy, so
	/// whichever call ran last decides the value.
	/// </summary>
	public virtual void ApplyLimitFlag(object data)
	{
		base.SetRawDataCopy(data);
		this.ReceiveFlag = base.GetValue<uint>("limitFlg");
	}

	public virtual void ApplyItemMessage(object data)
	{
		base.SetRawData(data);
		this.SetEventDataList(base.GetValue<uint>("アイテムデータがありません！\nMasterId : "));
	}

	/// <summary>
	/// Hands data to the base constructor and reads no key itself.
	/// </summary>
	public GameEventData(object data) : base(data)
	{
	}

	public virtual void ApplyPopupMessage(object data)
	{
		base.SetRawDataAlt(data);
		this.SetPopupMessage(base.GetValue<uint>("common_revieve_popup_msg"));
	}

	public void SetCommonAllArmy(uint value)
	{
		this.rawValue = value;
	}

	/// <summary>
	/// listImage is stored through ReceiveFlag rather than SetListImage, with the same effect on
	/// rawValue.
	/// </summary>
	public virtual void ApplyListImage(object data)
	{
		base.SetRawDataCopy(data);
		this.ReceiveFlag = base.GetValue<uint>("listImage");
	}

	public void SetListImage(uint value)
	{
		this.rawValue = value;
	}

	public void SetUserInfo(uint value)
	{
		this.rawValue = value;
	}
}
