/*
 * Holds the display values for one present-box list entry, filled from a PresentMessage by the Set
 * coroutine. Set copies the count, message and ids at once, then yields while the reward's sprite
 * loads. The name, icon and sprite id are assigned only in the load callback, so they stay unset
 * until the coroutine finishes. UnloadSprite releases the sprite id stored by that callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class PresentBoxListItemData
{
	private const string TEXT_DATE_FORMAT = "menu_prebox_date_recieved";

	private const string TEXT_LIMIT_FORMAT = "option_itemlist_date_limit";

	public Sprite sprIcon
	{
		get;
		private set;
	}

	public string txtName
	{
		get;
		private set;
	}

	public string txtCount
	{
		get;
		private set;
	}

	public string txtMassage
	{
		get;
		private set;
	}

	public string txtDate
	{
		get;
		private set;
	}

	public uint presetnId
	{
		get;
		private set;
	}

	public uint presentTypeValue
	{
		get;
		private set;
	}

	public AppStrings.ItemCategory ePresentType
	{
		get;
		private set;
	}

	public ulong m_ulSpriteId;

	public Action<uint> btnAction
	{
		get;
		private set;
	}

	public IEnumerator Set(PresentMessage data, Action<uint> btn, MonoBehaviour mono, UnityUIAtlas atlas, PresentBoxList.PresentBoxListMode eListMode)
	{
		btnAction = btn;
		txtCount = data.RewardCount.ToString();
		txtMassage = data.Message;
		string empty = string.Empty;
		// Only the history and look modes choose a catalog key; any other mode leaves the key
		// empty.
		switch (eListMode)
		{
		case PresentBoxList.PresentBoxListMode.eHistory:
			empty = "menu_prebox_date_recieved";
			break;
		case PresentBoxList.PresentBoxListMode.eLook:
			empty = "option_itemlist_date_limit";
			break;
		}
		// The catalog text serves as the format string, with the date colour as argument 0 and the
		// date as argument 1.
		txtDate = string.Format(TextCatalog.GetText(empty, string.Empty), data.DateColor, data.Date);
		presetnId = data.Id;
		presentTypeValue = data.RewardTypeValue;
		ePresentType = (AppStrings.ItemCategory)data.RewardType;
		yield return GameDataHub.LoadResourceSprite(ePresentType, data.RewardTypeValue, delegate(string name, ulong id, Sprite sprite)
		{
			txtName = name;
			m_ulSpriteId = id;
			sprIcon = sprite;
		});
	}

	public void UnloadSprite()
	{
		// Call only after Set has completed, since m_ulSpriteId is assigned by the sprite-load
		// callback.
		SpriteLoader.ReleaseResource2(m_ulSpriteId);
	}
}
