/*
 * Opens one popup per call from a context object whose fields the caller fills in beforehand. Each
 * Show method passes its own fixed key string and a true or false flag to
 * PopupManager.InstantiatePopup, and stores the returned instance in the context's field. It then
 * calls Open with the remaining fields, and only after that adds the instance to the shared static
 * openPopups collection. The two contexts differ in popup type and in what Open receives: the
 * filter gets a StillData list and a selection callback, and the description gets text, a close
 * callback and button labels. No method checks its inputs, so null fields reach Open unchanged.
 */
using System;
using UnityEngine;

/// <summary>
/// 開いているPopupの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class StillFilterContext
	{
		/// <summary>
		/// Holds the filter popup made by the latest Show call. Overwriting it here does not take
		/// the earlier instance out of openPopups.
		/// </summary>
		internal PopupStillFilter Filter;
		/// <summary>
		/// Open receives this list reference as it is; nothing here copies it. Set it before
		/// calling any Show method.
		/// </summary>
		internal System.Collections.Generic.List<StillData> Entries;
		/// <summary>
		/// Forwarded to Open untouched, so PopupStillFilter decides when it is invoked.
		/// </summary>
		internal Action<System.Collections.Generic.List<StillData>> OnSelected;

		/// <summary>
		/// Runs in the order create, open, register. Because Add comes last, an exception from
		/// InstantiatePopup or Open leaves openPopups unchanged. If Open throws, Filter still
		/// points at the new instance.
		/// </summary>
		internal void ShowStillFilterWithCard(PopupManager manager)
		{
			Filter = PopupManager.InstantiatePopup<PopupStillFilter>("mst_card_id", manager, true);
			// Open gets the field values as they are at this moment. Assigning a different list or
			// callback to the context afterwards changes only the fields, not what Open already
			// received.
			Filter.Open(Entries, OnSelected);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStillFilter(PopupManager manager)
		{
			// Same sequence as ShowStillFilterWithCard, but with a different key and the flag
			// false. The three filter methods differ only in these two arguments.
			Filter = PopupManager.InstantiatePopup<PopupStillFilter>("PopupStillFilter", manager, false);
			Filter.Open(Entries, OnSelected);
			PopupManager.openPopups.Add(Filter);
		}

		internal void ShowStillFilterDeviceVersion(PopupManager manager)
		{
			// Passes true like ShowStillFilterWithCard, so the two differ only in their key.
			Filter = PopupManager.InstantiatePopup<PopupStillFilter>("deviceVersion", manager, true);
			Filter.Open(Entries, OnSelected);
			PopupManager.openPopups.Add(Filter);
		}
	}

	/// <summary>
	/// Applies the same create, open, register pattern to PopupDescription, with one Show method
	/// per key and flag pair. Every method reads all of Text, OnClose and Buttons, so set them
	/// before the call.
	/// </summary>
	private sealed class DescriptionContext
	{
		internal PopupDescription Popup;
		internal string Text;
		internal Action OnClose;
		/// <summary>
		/// Passed to Open as the array reference. A null or empty array is not checked here, and
		/// Open decides what appears.
		/// </summary>
		internal string[] Buttons;

		internal void ShowGreenOffButtonPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("com_btn_m_off_green", manager, false);
			// Open runs before registration, so openPopups gains the popup only after Open returns
			// normally.
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowWaveNoPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("waveNo", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowOptionHelpPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("PopupOptionHelp", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowUnitListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("unit/unitList", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowStoryIdPopup(PopupManager manager)
		{
			// Shares the key "story_id" with ShowStoryDetailPopup. The two differ only in the
			// flag: true here, false there.
			Popup = PopupManager.InstantiatePopup<PopupDescription>("story_id", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowServerUrlPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("https://staging.example", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowLotsIdErrorPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("lotsID error", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowEndPopup(PopupManager manager)
		{
			// Nothing here reuses the stored Popup. Each call asks InstantiatePopup again and
			// registers whatever it returns, so two calls add two entries.
			Popup = PopupManager.InstantiatePopup<PopupDescription>("end", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCurrentActivityPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("currentActivity", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowQuestTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("quest_type", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowEventMoviePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("eventMovieData", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowPathPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("path", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowEmptyOptionListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("option_itemlist_empy", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCardParamPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("cardParam", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRaidBossPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("mst_raid_boss_id", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowUnionSelectPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("popup_unionselect_title", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowDescriptionPopup(PopupManager manager)
		{
			// The key equals the PopupDescription type name, and the flag is true.
			Popup = PopupManager.InstantiatePopup<PopupDescription>("PopupDescription", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowTutorialBattleResultPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("tutorial/battleResult", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowGachaWindowPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("gacha_window_title", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowStopPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("Stop", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowUnitEditMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("unitedit_menu_title", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowMultiPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("multi", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCardNoPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("card_no", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowFormattedTextPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("[{0}]{1}", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowNinePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("九", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowKamonBlurPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("kamon_blur_{0}", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowNewFlagPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("new_flg", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowIconStarPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("cdf_icon_star_{0}", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowZeroPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("000", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBreakawayListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("skinship_breakaway_list_popup_title", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCrossSymbolPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("common_symbol_cross", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowStoryDetailPopup(PopupManager manager)
		{
			// Same key as ShowStoryIdPopup but with the flag false. Pick between the two by the
			// flag the caller needs.
			Popup = PopupManager.InstantiatePopup<PopupDescription>("story_id", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRewardTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("reward_type_value", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBreakawayReleasePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupDescription>("skinship_breakaway_release_popup_titlte", manager, false);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBackDataPopup(PopupManager manager)
		{
			// Last of the description openers. A new one repeats these three steps with its own
			// key and flag, and keeps Add after Open.
			Popup = PopupManager.InstantiatePopup<PopupDescription>("back_data", manager, true);
			Popup.Open(Text, OnClose, Buttons);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
