/*
 * Opens a sell confirmation check-list popup using the closure's stored content key, button text
 * and answer callback, then records it among the manager's open popups.
 */
using UnityEngine;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed partial class CheckListClosure {
		internal PopupCheckList CheckList;
		internal string ContentKey;
		internal string ButtonText;
		/// <summary>
		/// Handed to Open, which receives the bool answer.
		/// </summary>
		internal Action<bool> OnAnswered;

		internal void ShowSellCheckMenu(PopupManager manager) {
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("PopupCheckList", manager, false);
			CheckList.Open(ContentKey, TextCatalog.GetText("unitedit_sell_rair_check_text_1", string.Empty), TextCatalog.GetText("unitedit_sell_rair_check_text_2", string.Empty), ButtonText, OnAnswered);
			// Added only after Open, to the shared open-popups list.
			PopupManager.openPopups.Add(CheckList);
		}
	}

}
