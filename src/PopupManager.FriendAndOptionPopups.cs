/*
 * Opens friend-list, friend-search, main-option and take-over popups. Each nested class holds the
 * arguments for one popup, and its show method follows the same three steps. It instantiates the
 * popup by its resource name through the manager, opens it with the stored arguments, and adds it
 * to the static openPopups list that all four share. Callers must set the fields before calling
 * show.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class FriendListPopupBuilder
	{
		internal void ShowFriendListPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("PopupFriendListSort", manager, false);
			// Label, Index and OnSelect are read here, so they must already be set.
			Popup.Open(Label, Index, OnSelect);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed class FriendSearchContext
	{
		/// <summary>
		/// Null until ShowSearchResultPopup runs, then keeps the created popup reachable from this
		/// context.
		/// </summary>
		internal PopupFriendSearchResult popup;
		internal string text;
		internal UserProfileResponse searchFilter;
		internal UnityEngine.Sprite icon;
		internal System.Action<uint, string> onSelect;
		internal System.Action onClose;

		internal void ShowSearchResultPopup(PopupManager manager)
		{
			popup = PopupManager.InstantiatePopup<PopupFriendSearchResult>("PopupFriendSearchResult", manager, false);
			popup.Open(text, searchFilter, icon, onSelect, onClose);
			// Registered only after Open returns.
			PopupManager.openPopups.Add(popup);
		}
	}

	private sealed class OptionMainClosure
	{
		internal PopupOptionMain popup;
		internal System.Action onConfirm;

		internal void ShowMainOption(PopupManager manager)
		{
			popup = PopupManager.InstantiatePopup<PopupOptionMain>("PopupOptionMain", manager, false);
			popup.Open(onConfirm);
			PopupManager.openPopups.Add(popup);
		}
	}

	private sealed partial class PopupTakeOverBuilder
	{
		/// <summary>
		/// Set by ShowTakeOverPopup.
		/// </summary>
		internal PopupTakeOver TakeOver;
		internal string Title;
		internal string Message;
		internal System.Action OnConfirm;
		internal System.Action OnCancel;
		internal System.Action OnClose;

		internal void ShowTakeOverPopup(PopupManager manager)
		{
			TakeOver = PopupManager.InstantiatePopup<PopupTakeOver>("PopupTakeOver", manager, false);
			TakeOver.Open(Title, Message, OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(TakeOver);
		}
	}
}
