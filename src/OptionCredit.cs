/*
 * Builds a scrolling staff-credit screen: Init sets up the shared CommonUI chrome, splits a
 * localized staff-roll text into blank-line-separated sections, parses each with a RecordParser
 * and stacks one cloned CreditItem per section below the header. Once the content height is set it
 * fades in, then passes the scroll object to the tutorial runner. Back fades out and loads the
 * main menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionCredit : BaseMenu
{
	[SerializeField]
	[Header("--スクロールContent")]
	private RectTransform m_Content;

	[SerializeField]
	[Header("--クレジットタイトル")]
	private Text m_Title;

	[SerializeField]
	private CreditItem m_ItemOrigin;

	[SerializeField]
	[Header("--クレジットヘッダ")]
	private RectTransform m_Header;

	[SerializeField]
	private GameObject m_ScrollObj;

	private RecordParser[] m_Parsers;

	private const string TitleKey = "option_credit_title";

	private const string StaffCreditKey = "option_credit_staffcredit";

	private const string StaffRollKey = "option_credit_staffroll";

	private const string SectionSeparator = "\n\n";

	private const string SeparationKey = "option_credit_separation";

	private const float ItemSpacing = 22f;

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.TouchGuardEnabled = true;
		// The main menu is loaded only inside the fade-out callback, after the fade finishes.
		ScreenManager.FadeOut(delegate()
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
		});
	}

	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		CommonUI.ShowHome();
		CommonUI.Show(CommonUI.MenuKind.Story);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TitleKey, string.Empty));
		CommonUI.HideFooter();
		// Empty pieces from leading, trailing or repeated separators are dropped, so an empty text
		// creates no items.
		string[] sections = TextCatalog.GetText(StaffRollKey, string.Empty).Split(new string[]
		{
			SectionSeparator
		}, StringSplitOptions.RemoveEmptyEntries);
		// Positions run downward as negative local y, starting just under the header.
		float posY = -this.m_Header.sizeDelta.y;
		int count = sections.Length;
		string separator = TextCatalog.GetText(SeparationKey, string.Empty);
		for (int i = 0; i < count; i++)
		{
			RecordParser parser = new RecordParser();
			parser.ParseTextBlock(sections[i], separator);
			CreditItem creditItem = UnityEngine.Object.Instantiate<CreditItem>(this.m_ItemOrigin, this.m_Content);
			GameHelper.ResetLocalTransform(creditItem.transform);
			creditItem.Set(parser);
			// Only y is replaced; x and z keep the values from the reset.
			creditItem.gameObject.transform.localPosition = new Vector3(creditItem.gameObject.transform.localPosition.x, posY, creditItem.gameObject.transform.localPosition.z);
			// With a 40 header and a first item of 100, the second item starts at -40 - 122 =
			// -162.
			posY -= creditItem.CurrentHeight + ItemSpacing;
		}
		// Height is the stacked extent: the last step subtracted a trailing ItemSpacing with no
		// item after it, so it is added back. Two items of 100 and 60 under a 40 header end at
		// posY -262, giving height 240. The x component keeps the existing width.
		this.m_Content.sizeDelta = new Vector2(this.m_Content.sizeDelta.x, -(posY + ItemSpacing));
		ScreenManager.FadeIn(new Action(this.OnFadeInComplete));
	}

	private void OnFadeInComplete()
	{
		TutorialManager.TutorialProcessRun(new object[]
		{
			this.m_ScrollObj
		});
	}
}
