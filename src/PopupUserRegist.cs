/*
 * Runs a registration popup that collects a user name, nickname and birthday month and day. The OK
 * button is enabled only while both trimmed names fall within their length bounds. Change handlers
 * turn newlines into spaces, clear birthday fields that do not parse as integers, and re-check the
 * names. Entering checks that the birthday is a real date before closing with an Enter result. The
 * values reach the callback given to Open only from OnDestroy, and only when the stored result is
 * Enter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUserRegist : PopupBase {
	/// <summary>
	/// Trims both names in place before anything else. If the birthday is not a real date, a
	/// warning is shown and the popup stays open with m_Result unchanged.
	/// </summary>
	public void OnEnter()
	{
		SoundManager.PlaySE(2u, false);
		m_UserNameInputField.text = m_UserNameInputField.text.Trim();
		m_NickNameInputField.text = m_NickNameInputField.text.Trim();
		if (!this.CheckBirthday())
		{
			return;
		}
		// The result must be set before closing, because OnDestroy invokes the callback only for
		// Enter.
		this.m_Result = PopupUserRegist.PopupResult.Enter;
		base.Close();
	}

	/// <summary>
	/// A null onEnter keeps any earlier callback rather than clearing it. Only the name fields are
	/// emptied, and OK starts disabled.
	/// </summary>
	public void Open(string title, Action<string, string, string> onEnter)
	{
		if (onEnter != null)
		{
			this.m_OnEnterCallback = onEnter;
		}
		m_UserNameInputField.text = string.Empty;
		m_NickNameInputField.text = string.Empty;
		this.UpdateOkButton(false);
		base.gameObject.SetActive(true);
		base.Open(title, null);
	}
	/// <summary>
	/// Writes the newline-free text back before parsing. Input that is not an integer clears the
	/// field, while empty input is left for the today-based default applied later.
	/// </summary>
	public void BirthDayDayValueChanged()
	{
		string text = GameDataHub.ReplaceNewlines(this.m_BirthDayDayInputField.text, " ");
		this.m_BirthDayDayInputField.text = text;
		text = text.Trim();
		if (text.Length != 0)
		{
			int num;
			if (!int.TryParse(text, out num))
			{
				this.m_BirthDayDayInputField.text = null;
			}
		}
		this.OnValueChanged();
	}
	/// <summary>
	/// Besides swapping the sprite and label color, this toggles the Button component, so a
	/// disabled OK cannot be clicked.
	/// </summary>
	private void UpdateOkButton(bool isValid)
	{
		if (isValid)
		{
			SpriteExtensions.SetSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite("com_btn_m_off_white"), false);
			m_OkLbl.color = EnabledLabelColor;
			m_OkBtnComponent.enabled = true;
		}
		else
		{
			SpriteExtensions.SetSprite(m_OkBtnImg, m_CommonUIAtlas.GetSprite("com_btn_m_gray"), false);
			m_OkLbl.color = DisabledLabelColor;
			m_OkBtnComponent.enabled = false;
		}
	}
	public void ClosePopup()
	{
		// 关闭弹出菜单
		SoundManager.PlaySE(3u, false);
		this.m_Result = PopupUserRegist.PopupResult.Close;
		base.Close();
	}
	[SerializeField]
	private InputField m_UserNameInputField;
	[SerializeField]
	private InputField m_NickNameInputField;
	[SerializeField]
	private InputField m_BirthDayMonthInputField;
	[SerializeField]
	private InputField m_BirthDayDayInputField;
	[SerializeField]
	private Image m_OkBtnImg;
	[SerializeField]
	private Text m_OkLbl;
	[SerializeField]
	private Button m_OkBtnComponent;
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;
	private PopupUserRegist.PopupResult m_Result;
	private Action<string, string, string> m_OnEnterCallback;
	private const int UserNameMinLength = 1;
	private const int UserNameMaxLength = 10;
	private const string EnabledButtonSpriteName = "com_btn_m_off_white";
	private const string DisabledButtonSpriteName = "com_btn_m_gray";
	private static readonly Color32 EnabledLabelColor = new Color32(0x3C, 0x3C, 0x3C, byte.MaxValue);
	private static readonly Color32 DisabledLabelColor = new Color32(0xB4, 0xB4, 0xB4, byte.MaxValue);
	private const int DatePartLength = 2;
	private const string DatePadding = "0";
	private static readonly string InvalidDateMessageFormat = "{0}月{1}日は存在しない日付です。";
	private static readonly string InvalidDateTitle = "注意";

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.m_OnEnterCallback != null && this.m_Result == PopupUserRegist.PopupResult.Enter)
		{
			ScreenManager.TouchGuardEnabled = true;
			string text = this.m_UserNameInputField.text.Trim();
			string text2 = this.m_NickNameInputField.text.Trim();
			string text3 = this.m_BirthDayMonthInputField.text.Trim();
			string text4 = this.m_BirthDayDayInputField.text.Trim();
			// An empty month or day falls back to today's date. Each part shorter than two
			// characters gets one leading zero, so month "3" and day "15" are sent as "0315".
			text3 = (string.IsNullOrEmpty(text3) ? DateTime.Now.Month.ToString() : text3);
			text4 = (string.IsNullOrEmpty(text4) ? DateTime.Now.Day.ToString() : text4);
			text3 = ((text3.Length < 2) ? ("0" + text3) : text3);
			text4 = ((text4.Length < 2) ? ("0" + text4) : text4);
			this.m_OnEnterCallback(text, text2, text3 + text4);
		}
	}

	/// <summary>
	/// Mirrors the day handler for the month field.
	/// </summary>
	public void BirthDayMonthValueChanged()
	{
		string text = GameDataHub.ReplaceNewlines(this.m_BirthDayMonthInputField.text, " ");
		this.m_BirthDayMonthInputField.text = text;
		text = text.Trim();
		if (text.Length != 0)
		{
			int num;
			if (!int.TryParse(text, out num))
			{
				this.m_BirthDayMonthInputField.text = null;
			}
		}
		this.OnValueChanged();
	}
	public void OnValueChanged()
	{
		// The birthday fields play no part in enabling OK. Both names must be non-empty after
		// trimming and within the AppStrings length bounds.
		if (!string.IsNullOrEmpty(m_UserNameInputField.text) || !string.IsNullOrEmpty(m_NickNameInputField.text))
		{
			string text = GameDataHub.ReplaceNewlines(m_UserNameInputField.text, " ");
			string text2 = GameDataHub.ReplaceNewlines(m_NickNameInputField.text, " ");
			m_UserNameInputField.text = text;
			m_NickNameInputField.text = text2;
			text = text.Trim();
			text2 = text2.Trim();
			if (text.Length != 0 && text2.Length != 0 && text.Length >= AppStrings.DefaultLevelOne && text.Length <= AppStrings.TenCount && text2.Length >= AppStrings.DefaultLevelTwo && text2.Length <= AppStrings.SixCount)
			{
				this.UpdateOkButton(true);
				return;
			}
		}
		this.UpdateOkButton(false);
	}

	/// <summary>
	/// Empty fields take the same today-based defaults as OnDestroy, so they always count as valid.
	/// A part that fails to parse stays 0, and that 0 is what the warning message shows.
	/// </summary>
	public bool CheckBirthday()
	{
		string text = this.m_BirthDayMonthInputField.text.Trim();
		string text2 = this.m_BirthDayDayInputField.text.Trim();
		text = (string.IsNullOrEmpty(text) ? DateTime.Now.Month.ToString() : text);
		text2 = (string.IsNullOrEmpty(text2) ? DateTime.Now.Day.ToString() : text2);
		int num = 0;
		int num2 = 0;
		if (int.TryParse(text, out num) && int.TryParse(text2, out num2) && GameDataHub.IsValidDate(num, num2))
		{
			return true;
		}
		string title = PopupUserRegist.InvalidDateTitle;
		string message = string.Format(PopupUserRegist.InvalidDateMessageFormat, num, num2);
		PopupManager.ShowMessage(title, message, callback => callback(), null);
		return false;
	}

	private enum PopupResult
	{
		Close,
		Enter
	}
}
