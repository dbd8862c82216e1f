/*
 * Two nested contexts each build a popup from a named prefab, keep it in their Popup field, open
 * it and add it to PopupManager's static openPopups list.
 */
using UnityEngine;

using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// SNS選択ポップアップ生成
	/// </summary>
	private sealed class OptionSnsContext
	{
		internal PopupOptionSns Popup;
		/// <summary>
		/// Set this before AddSelfNamedOption, which passes its current value to Popup.Open.
		/// </summary>
		internal System.Action Callback;

		internal void AddSelfNamedOption(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupOptionSns>("PopupOptionSns", manager, false);
			Popup.Open(Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// SNS受け取りポップアップ生成
	/// </summary>
	private sealed partial class OptionSnsReceivedContext
	{
		internal PopupOptionSnsRecieved Popup;

		internal void ShowSelfNamedRecieved(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupOptionSnsRecieved>("PopupOptionSnsRecieved", manager, false);
			Popup.Open();
			// Added only after Open, just as in AddSelfNamedOption.
			PopupManager.openPopups.Add(Popup);
		}
	}
}
