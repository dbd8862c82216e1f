/*
 * Opens a popup that shows the help page in an embedded web view. The page address is the host for
 * the current build environment followed by a fixed help path. Open shows the popup and registers
 * OnClose as its close callback, then creates the web view between two anchor transforms. OnClose
 * closes the popup and deletes the web view.
 */
using System;
using UnityEngine;

public class PopupOptionHelp : PopupBase
{
	private const string TitleKey = "option_help_title";

	public void Open()
	{
		this.Open(TextCatalog.GetText(TitleKey, string.Empty), new Action(this.OnClose));
		string helpDomain = this.GetHelpDomain();
		// A build type with no host gives an empty string, so the popup closes at once and no web
		// view is created.
		if (string.IsNullOrEmpty(helpDomain))
		{
			this.OnClose();
			return;
		}
		// The web view's corners come from the local positions of the two inspector-assigned
		// anchors.
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(this.m_rctTopLeft.localPosition, this.m_rctRightBottom.localPosition, TextCatalog.GetText(TitleKey, string.Empty), null, null);
		// The help path begins with a slash, so each host string in GetHelpDomain ends without
		// one.
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(helpDomain + HelpPath, null);
	}

	public PopupOptionHelp()
	{
	}

	public void OnClose()
	{
		this.Close();
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
	}

	/// <summary>
	/// Any build environment not listed here falls to the default and returns an empty string.
	/// </summary>
	public string GetHelpDomain()
	{
		switch (GameDataHub.CurrentBuildType)
		{
		case Elnotec.BuildEnvironment.Develop:
			return "https://dev-cdn.webhelp.example";
		case Elnotec.BuildEnvironment.Dev_Stg:
			return "https://dev2-cdn.webhelp.example";
		case Elnotec.BuildEnvironment.Dev_Stg2:
			return "https://devstable-cdn.webhelp.example";
		case Elnotec.BuildEnvironment.Staging:
			return "https://stg-cdn.webhelp.example";
		case Elnotec.BuildEnvironment.Release:
			return "https://cdn.webhelp.example";
		case Elnotec.BuildEnvironment.InReview:
			return "https://appreview-cdn.webhelp.example";
		default:
			return string.Empty;
		}
	}

	[SerializeField]
	[Header("--TopLeft")]
	private RectTransform m_rctTopLeft;

	[SerializeField]
	[Header("--RightBottom")]
	private RectTransform m_rctRightBottom;

	private const string HelpPath = "/webview/help/";
}
