/*
 * Shows a terms-of-service popup whose embedded web view loads the agreement page from the CDN
 * base URL, with a checkbox that enables the Yes button. The close and Yes handlers both remove
 * the web view and close the popup, recording different results. The callback given to Open runs
 * on destruction, only after Yes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupTermsOfService : PopupBase
{
	/// <summary>
	/// Defaults to Close, so destruction without a Yes click never fires the agreement callback.
	/// </summary>
	private PopupTermsOfService.AgreementResult agreementResult;

	[SerializeField]
	[Header("--TopLeft")]
	private Transform m_RectTopLeft;

	[Header("--BottomRight")]
	[SerializeField]
	private Transform m_RectBottomRight;

	[Header("--チェックボックス")]
	[SerializeField]
	private SwitchObject m_CheckBox;

	[SerializeField]
	[Header("--Yesボタン切り替え")]
	private SwitchObject m_YesButtonSwitchObject;

	private Action onAgreed;

	private static readonly string AgreementPagePath = "/webview/tos/agreement.html";

	public void OnClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		this.agreementResult = PopupTermsOfService.AgreementResult.Close;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		this.Close();
	}

	public void Open(Action callback)
	{
		this.onAgreed = callback;
		// Both switches start off together, and OnCheckBoxClick flips each, so they stay matched.
		this.m_CheckBox.IsOn = false;
		this.m_YesButtonSwitchObject.IsOn = false;
		base.gameObject.SetActive(true);
		base.Open(TextKeys.GLFAAANCGED, new Action(this.OnClosePopup));
		string url = WebviewManager.CdnBaseUrl;
		if (string.IsNullOrEmpty(url))
		{
			// Without a base URL no page can load, so the popup closes at once as if dismissed.
			this.OnClosePopup();
			return;
		}
		// The web view spans the rectangle between the two marker transforms' local positions.
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(this.m_RectTopLeft.localPosition, this.m_RectBottomRight.localPosition, TextKeys.GLFAAANCGED, (Action<WebMediatorMessage>)null, (Action)null);
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(url + PopupTermsOfService.AgreementPagePath, null);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.agreementResult == PopupTermsOfService.AgreementResult.Enter && this.onAgreed != null)
		{
			this.onAgreed();
		}
	}

	public void OnYesClick()
	{
		SoundManager.PlaySE(2u, false);
		this.agreementResult = PopupTermsOfService.AgreementResult.Enter;
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		this.Close();
	}

	public void OnCheckBoxClick()
	{
		SoundManager.PlaySE(1u, false);
		this.m_CheckBox.IsOn = !this.m_CheckBox.IsOn;
		this.m_YesButtonSwitchObject.IsOn = !this.m_YesButtonSwitchObject.IsOn;
	}

	private enum AgreementResult
	{
		Close,
		Enter
	}
}
