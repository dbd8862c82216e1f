/*
 * Each method builds one alert popup for an AlertContext: it instantiates a PopupAlert from a
 * fixed string key through the manager, opens it with the context's Title, Message, Callback and
 * Choices, and registers it in the static openPopups list that every manager shares. The methods
 * differ only in the key and the boolean flag handed to InstantiatePopup.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
	private sealed partial class AlertContext {
		/// <summary>
		/// AlertPopup is assigned before Open runs, so if Open throws the field still holds the new
		/// popup, but it never reaches openPopups. Each call replaces the previous reference,
		/// leaving older popups reachable only through openPopups.
		/// </summary>
		internal void CreateBackPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("back", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateOffPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("off", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		/// <summary>
		/// This passes false as the third argument, like the help-user, skip-map, response-type,
		/// quest-title and player-team variants; all the others pass true.
		/// </summary>
		internal void CreateAttackEffectPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("atkEff", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateColorPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("color", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateCadRibbonPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("cad_ribbon_{0}", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateCommonConfPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("common_conf", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateMbPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>(" MB", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateReadFlagPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("readFlg", manager, true);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		/// <summary>
		/// 助っ人情報リスト取得
		/// </summary>
		internal void CreateHelpUserDataListPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("battle/getHelpUserDataList", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			// Registration comes last, so openPopups only receives popups whose Open call
			// returned.
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateSkipMapOffPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("skp_btn_skpmap_{0}_off", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateResponseTypePopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("responseType", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreateQuestTitlePopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("quest_title", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			PopupManager.openPopups.Add(AlertPopup);
		}

		internal void CreatePlayerTeamPopup(PopupManager manager) {
			AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("playerTeam", manager, false);
			AlertPopup.Open(Title, Message, Callback, Choices);
			// Calling any of these methods twice adds two separate popups to openPopups, because
			// none of them checks for one that is already open.
			PopupManager.openPopups.Add(AlertPopup);
		}
	}
}
