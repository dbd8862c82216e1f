/*
 * Small nested context classes hold the arguments for perfume-slider and skin-ship popups. Each
 * Show method creates its popup through InstantiatePopup under the popup's type name, calls Open
 * with the stored fields, then adds the instance to the shared openPopups list. Callers must fill
 * the fields before calling Show.
 */
using UnityEngine;




public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed partial class PerfumeSliderClosure {
		internal void ShowSliderByTypeName(PopupManager manager) {
			// The popup is kept on the closure as well as in openPopups.
			this.slider = InstantiatePopup<PopupTransferPerfumeSlider>("PopupTransferPerfumeSlider", manager, false);
			this.slider.Open(this.text, this.initialValue, this.maxValue, this.initialValue2, this.sprites, this.onValueChanged);
			openPopups.Add(this.slider);
		}
	}

	private sealed class ParamUpContext {
		internal PopupSkinShipParamUpResult paramUpPopup;
		internal string title;
		internal string message;
		internal System.Action onClose;
		internal void ShowParamUpByTypeName(PopupManager manager) {
			this.paramUpPopup = InstantiatePopup<PopupSkinShipParamUpResult>("PopupSkinShipParamUpResult", manager, false);
			// Open runs before the popup is registered in openPopups.
			this.paramUpPopup.Open(this.title, this.message, this.onClose);
			openPopups.Add(this.paramUpPopup);
		}
	}

	private sealed class BreakAwayConfirmContext {
		internal PopupSkinShipBreakAwayConfirm breakAwayPopup;
		internal string title;
		internal string message;
		internal System.Action onClose;
		internal void ShowBreakAwayByTypeName(PopupManager manager) {
			this.breakAwayPopup = InstantiatePopup<PopupSkinShipBreakAwayConfirm>("PopupSkinShipBreakAwayConfirm", manager, false);
			this.breakAwayPopup.Open(this.title, this.message, this.onClose);
			openPopups.Add(this.breakAwayPopup);
		}
	}

	private sealed partial class EvolutionClosure {
		/// <summary>
		/// This part declares only fields for the evolution confirmation, with no Show method.
		/// </summary>
		internal PopupEvolutionConfirmation confirmation;
		internal string title;
		internal string message;
		internal System.Action onClose;
	}
}
