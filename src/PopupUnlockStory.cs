/*
 * Shows a popup for unlocking story content, with owned and required counts of paid stones and
 * keys. Open fills the four texts and stores two callbacks. A button click plays a sound, runs the
 * callback for index 0 or 1, then closes the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUnlockStory : PopupBase
{
	[SerializeField]
	[Header("--所持課金アイテム数テキスト")]
	private Text m_HaveStoneText;

	[SerializeField]
	[Header("--使用課金アイテム数テキスト")]
	private Text m_UseStoneText;

	[Header("--所持鍵アイテム数テキスト")]
	[SerializeField]
	private Text m_HaveKeyText;

	[Header("--使用鍵アイテム数テキスト")]
	[SerializeField]
	private Text m_UseKeyText;

	[Header("--チュートリアル用ボタン")]
	[SerializeField]
	private GameObject m_KeyButton;

	private Action m_OnFirstButton;

	private Action m_OnSecondButton;

	private static string HaveCountFormat
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, TextKeys.Item_have_num_format, string.Empty);
		}
	}

	private static string UseCountFormat
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, "mainstory_unlock_use", string.Empty);
		}
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		if (TutorialManager.IsTutorialIncomplete)
		{
			// The tutorial step is run through the key button.
			TutorialManager.TutorialProcessRun(m_KeyButton);
		}
	}

	public void Open(int useStoneCount, int useKeyCount, Action onFirstButton, Action onSecondButton)
	{
		// While the tutorial is incomplete, null is passed in place of the Close action.
		Open(TextCatalog.GetText(TextCategory.Menu, "mainstory_unlock_title", string.Empty), (!TutorialManager.IsTutorialIncomplete) ? new Action(Close) : null);
		m_OnFirstButton = onFirstButton;
		m_OnSecondButton = onSecondButton;
		// Both owned counts use one format string, each with a single argument.
		m_HaveStoneText.text = string.Format(HaveCountFormat, GameDataHub.TotalCount);
		m_HaveKeyText.text = string.Format(HaveCountFormat, GameDataHub.Tier);
		m_UseStoneText.text = string.Format(UseCountFormat, useStoneCount);
		m_UseKeyText.text = string.Format(UseCountFormat, useKeyCount);
	}

	protected override void OnButtonClicked(int index)
	{
		base.OnButtonClicked(index);
		SoundManager.PlaySE(2u, false);
		switch (index)
		{
		case 0:
			if (m_OnFirstButton != null)
			{
				m_OnFirstButton();
			}
			break;
		case 1:
			if (m_OnSecondButton != null)
			{
				m_OnSecondButton();
			}
			break;
		}
		// Any other index still closes the popup, with no callback run.
		Close();
	}
}
