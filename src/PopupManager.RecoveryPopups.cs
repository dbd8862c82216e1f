/*
 * Two builders open a PopupRecovery the same way: they instantiate it, format a catalog title with
 * the Context value, open it with the close callback, and add it to the manager's shared
 * openPopups list.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {
	private sealed partial class PopupBuilderPrimary
	{
		internal void ShowRecoveryPopup26(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("PopupRecovery", manager, false);
			string message = string.Format(TextCatalog.GetText("common_stamina_recovery_title", string.Empty), Context.ToString());
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}
	}
	private sealed class PopupBuilderSecondary
	{
		internal PopupRecovery Popup;
		internal AppStrings.CurrencyKind Context;
		/// <summary>
		/// Set Context and OnClosed before calling ShowSecondaryPopup13, since it passes both to
		/// Open.
		/// </summary>
		internal Action<int> OnClosed;
		internal void ShowSecondaryPopup13(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("PopupRecovery", manager, false);
			// Format turns the boxed enum into its name, just as the explicit ToString does above.
			string message = string.Format(TextCatalog.GetText(StaminaLackTitleName, string.Empty), Context);
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
