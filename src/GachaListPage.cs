/*
 * Holds a page of gachas and item records read through the ObjectReader base. Each loader first
 * passes the payload to a base method: SetRawDataCopy, SetRawData or SetRawDataAlt. It then fills
 * the shared gachas and items fields from two keyed lists. Every loader assigns both fields, so
 * the last loader called decides what all getters return. The many numbered getters and private
 * setters all read or write just these two fields.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class GachaListPage : ObjectReader
{
	/// <summary>
	/// UNKNOWN has value 0, so it is the default for an unset RewardKind.
	/// </summary>
	public enum RewardKind
	{
		UNKNOWN,
		NORMAL,
		POINT,
		UNION,
		EVENT,
		PAY
	}

	/// <summary>
	/// None has value 0 and is the default for an unset BadgeState.
	/// </summary>
	public enum BadgeState
	{
		None,
		New,
		LimitBreak,
		MaxLimitBreak
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<GachaInfo> gachas;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<ItemRecord> items;

	public List<GachaInfo> Gachas
	{
		get
		{
			return gachas;
		}
		private set
		{
			gachas = value;
		}
	}

	public List<ItemRecord> Items
	{
		get
		{
			return items;
		}
		private set
		{
			items = value;
		}
	}

	public GachaListPage(object data)
		: base(data)
	{
	}

	public GachaListPage()
	{
	}

	/// <summary>
	/// Every numbered GetGachaList method returns the same gachas reference, not a copy.
	/// </summary>
	[SpecialName]
	public List<GachaInfo> GetGachaList6()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList10()
	{
		return gachas;
	}

	/// <summary>
	/// The numbered private setters are interchangeable; each one overwrites gachas.
	/// </summary>
	[SpecialName]
	private void SetGachaList1(List<GachaInfo> value)
	{
		gachas = value;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList5()
	{
		return gachas;
	}

	[SpecialName]
	private void SetGachaList3(List<GachaInfo> value)
	{
		gachas = value;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList1()
	{
		return gachas;
	}

	[SpecialName]
	private void SetGachaList2(List<GachaInfo> value)
	{
		gachas = value;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList4()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList2()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList3()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList9()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList7()
	{
		return gachas;
	}

	[SpecialName]
	public List<GachaInfo> GetGachaList8()
	{
		return gachas;
	}

	/// <summary>
	/// Calls base.SetRawDataCopy directly, so this class's SetRawDataCopy override and its
	/// "gachaList"/"itemList" reads do not run here.
	/// </summary>
	public virtual void LoadPageData(object data)
	{
		base.SetRawDataCopy(data);
		Gachas = GetObjectList<GachaInfo>("this path is unavailable.check CPKFileNeme : \n", null);
		SetItemList1(GetObjectList<ItemRecord>("menu_prebox_list_title", null));
	}

	[SpecialName]
	private void SetItemList1(List<ItemRecord> value)
	{
		items = value;
	}

	[SpecialName]
	public List<ItemRecord> GetItemList2()
	{
		return items;
	}

	[SpecialName]
	public List<ItemRecord> GetItemList4()
	{
		return items;
	}

	/// <summary>
	/// Uses SetRawData rather than SetRawDataCopy; the loaders differ only in which base method and
	/// which two keys they use.
	/// </summary>
	public virtual void LoadUserData(object data)
	{
		base.SetRawData(data);
		SetGachaList1(GetObjectList<GachaInfo>("gachaDisplayName", null));
		SetItemList2(GetObjectList<ItemRecord>("user_name", null));
	}

	[SpecialName]
	private void SetItemList6(List<ItemRecord> value)
	{
		items = value;
	}

	[SpecialName]
	public List<ItemRecord> GetItemList3()
	{
		return items;
	}

	[SpecialName]
	private void SetItemList2(List<ItemRecord> value)
	{
		items = value;
	}

	public virtual void LoadBonusData(object data)
	{
		base.SetRawData(data);
		SetGachaList1(GetObjectList<GachaInfo>("personal_bonus_ids", null));
		// The result of GetObjectList is assigned even if it is null, replacing any list loaded
		// earlier.
		SetItemList3(GetObjectList<ItemRecord>("af_value", null));
	}

	[SpecialName]
	public List<ItemRecord> GetItemList6()
	{
		return items;
	}

	[SpecialName]
	private void SetItemList3(List<ItemRecord> value)
	{
		items = value;
	}

	public virtual void LoadCardThumbs(object data)
	{
		base.SetRawData(data);
		SetGachaList2(GetObjectList<GachaInfo>("card_btl_thum/ca_btl_thum_", null));
		SetItemList4(GetObjectList<ItemRecord>("silver", null));
	}

	[SpecialName]
	private void SetItemList5(List<ItemRecord> value)
	{
		items = value;
	}

	public virtual void LoadArmyNames(object data)
	{
		base.SetRawData(data);
		SetGachaList3(GetObjectList<GachaInfo>("common_army_name_4", null));
		SetItemList5(GetObjectList<ItemRecord>("popup_unionselect_title", null));
	}

	public virtual void LoadValueTotals(object data)
	{
		base.SetRawData(data);
		SetGachaList1(GetObjectList<GachaInfo>("se_", null));
		SetItemList6(GetObjectList<ItemRecord>("personal_value_total", null));
	}

	/// <summary>
	/// Override used when the base path is SetRawDataCopy. It fills both lists from "gachaList" and
	/// "itemList".
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		Gachas = GetObjectList<GachaInfo>("gachaList", null);
		Items = GetObjectList<ItemRecord>("itemList", null);
	}

	[SpecialName]
	public List<ItemRecord> GetItemList1()
	{
		return items;
	}

	[SpecialName]
	private void SetItemList4(List<ItemRecord> value)
	{
		items = value;
	}

	[SpecialName]
	public List<ItemRecord> GetItemList5()
	{
		return items;
	}

	/// <summary>
	/// The only loader that calls SetRawDataAlt. Like the others, it replaces both gachas and
	/// items.
	/// </summary>
	public virtual void LoadArmyList(object data)
	{
		base.SetRawDataAlt(data);
		Gachas = GetObjectList<GachaInfo>("Appear_armys", null);
		SetItemList2(GetObjectList<ItemRecord>("coop_point_36", null));
	}
}
