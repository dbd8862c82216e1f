/*
 * Age-selection popup that records which action ended it and defers the matching callback until
 * the popup is destroyed. An age button stores the age and marks Enter, while the close path marks
 * Close.
 */
using System;
using UnityEngine;

public class PopupShopAgeCheck : PopupBase
{
	private enum PopupResult
	{
		Close,
		Enter
	}

	/// <summary>
	/// Defaults to Close, so destruction without any button press still runs the close callback.
	/// </summary>
	private PopupShopAgeCheck.PopupResult result;

	private Action<int> onEnter;

	private Action onClose;

	private int selectedAge;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.result == PopupShopAgeCheck.PopupResult.Enter)
		{
			if (this.onEnter != null)
			{
				ScreenManager.TouchGuardEnabled = true;
				this.onEnter(this.selectedAge);
			}
		}
		else if (this.result == PopupShopAgeCheck.PopupResult.Close && this.onClose != null)
		{
			this.onClose();
		}
	}

	public void Open(string title, Action<int> enterCallback, Action closeCallback = null)
	{
		this.onEnter = enterCallback;
		// A null closeCallback keeps any earlier onClose instead of clearing it.
		if (closeCallback != null)
		{
			this.onClose = closeCallback;
		}
		base.gameObject.SetActive(true);
		base.Open(title, new Action(this.ClosePopup));
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		this.result = PopupShopAgeCheck.PopupResult.Close;
		base.Close();
	}

	public void AgeSelectBtn(int age)
	{
		SoundManager.PlaySE(2u, false);
		this.selectedAge = age;
		this.result = PopupShopAgeCheck.PopupResult.Enter;
		base.Close();
	}
}
