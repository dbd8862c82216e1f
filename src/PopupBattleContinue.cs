/*
 * Fills the two text fields of a battle continue confirmation popup and opens it with different
 * fixed vectors. Each message method picks one of two catalog templates depending on whether the
 * stone balance covers m_ContinueCost. It then formats the template with the balance before and
 * after paying and writes the result into m_Message2. The inherited m_Message is set to a
 * reward-loss notice or cleared, depending on rewardCount. The variants differ only in the balance
 * source (the TotalCount property or GetTotalCount()), the text categories, the fallback strings
 * and the alignments, and all of them share m_ContinueCost and the two Text fields.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PopupBattleContinue : PopupBattleRetireConf
{
    /// <summary>
    /// The second text field is assigned in the Inspector through SerializeField. Every message
    /// method writes the formatted balance line here, while m_Message carries the reward notice.
    /// </summary>
    [Header("--説明テキスト2 下部テキスト")]
    [SerializeField]
    private Text m_Message2;

	/// <summary>
	/// Overrides the base hook; both the branch and the figures read the TotalCount property, so
	/// the shown difference always equals m_ContinueCost.
	/// </summary>
	protected override void ShowRetireMessage(int rewardCount)
	{
		string value = string.Empty;

		// The comparison uses >=, so a balance equal to the cost still takes the full template.
		// For example, a balance of 1 against a cost of 1 shows an after figure of 0.
		if(GameDataHub.TotalCount >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個");
		}
		
		// Both figures are passed even when the short template is chosen, and string.Format
		// ignores unused arguments. So with TotalCount 0 the after figure of -1 is not shown by
		// the short fallback, which only uses {0}. With TotalCount 5 and cost 1, the full template
		// receives "5" and "4".
		value = string.Format(value, GameDataHub.TotalCount.ToString(), (GameDataHub.TotalCount - m_ContinueCost).ToString());

		m_Message2.text = value;

        // Any nonzero count, negative included, shows the loss notice. The notice is pinned to the
        // top and the balance line to the bottom so that the two share the space.
        if (rewardCount != 0)
        {
            m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "- 今まで獲得した下記報酬はすべて失われます。");
            m_Message.alignment = TextAnchor.UpperCenter;
            m_Message2.alignment = TextAnchor.LowerCenter;
        }
        else
        {
            // Clearing is needed because m_Message may still hold the notice from an earlier call
            // on the same instance. The balance line is centred instead.
            m_Message.text = string.Empty;
            m_Message2.alignment = TextAnchor.MiddleCenter;
        }
	}

    /// <summary>
    /// Same layout as ShowRetireMessage. Here the "after" figure is taken from GetTotalCount(),
    /// not TotalCount, while the "before" figure uses TotalCount.
    /// </summary>
    protected void RefreshSkinMessage(int rewardCount)
    {
		string value = string.Empty;

		if(GameDataHub.TotalCount >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "skinship_magic_quartz_green");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "mst_unit_skill");
		}
	
		// The two figures come from different sources, so the shown difference equals
		// m_ContinueCost only when TotalCount and GetTotalCount() agree.
		value = string.Format(value, GameDataHub.TotalCount.ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());
		m_Message2.text = value;

        // Unlike ShowRetireMessage, the notice here is read from the TutorialText category and
        // aligned to the upper left.
        if (rewardCount != 0)
        {
            m_Message.text = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueRewardLost, "downloadVersion");
            m_Message.alignment = TextAnchor.UpperLeft;
            m_Message2.alignment = TextAnchor.LowerCenter;
        }
        else
        {
            m_Message.text = string.Empty;
            m_Message2.alignment = TextAnchor.MiddleRight;
        }
    }

    public void OpenWithPunch(Action onDecide, Action onCancel, Action onClosed)
	{
		// Hands a fixed vector and the three callbacks to the inherited _Open. The Open variants
		// in this class differ only in that vector.
		_Open(new Vector3(1345f,1647f,1318f) , onDecide, onCancel, onClosed);
	}

	/// <summary>
	/// Stones charged per continue. Since this private field is only set by its initializer, every
	/// branch compares the balance against 1, and every after figure is a balance minus 1.
	/// </summary>
	private int m_ContinueCost = 1;

    /// <summary>
    /// Both the "before" and "after" figures come from GetTotalCount(), but the branch choice uses
    /// TotalCount.
    /// </summary>
    protected void RefreshFirstMessage(int rewardCount)
    {
		string value = string.Empty;
		
		// For example, if TotalCount is 0 while GetTotalCount() returns 3, the short template is
		// chosen, yet the arguments passed are "3" and "2".
		if(GameDataHub.TotalCount >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirm, "appVersion");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirmShort, "000");
		}
		
		// GetTotalCount() is called once for each figure, so both figures reflect whatever it
		// returns at formatting time.
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
		    m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "nonce");
			m_Message.alignment = TextAnchor.UpperLeft;
			m_Message2.alignment = TextAnchor.MiddleRight;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleLeft;
		}
    }

    public void OpenWithSlide(Action onDecide, Action onCancel, Action onClosed)
	{
		// The callbacks are forwarded unchanged, so onDecide, onCancel and onClosed behave the
		// same as with Open.
		_Open(new Vector3(528f,1238f,63f) , onDecide, onCancel, onClosed);
	}

    /// <summary>
    /// The branch uses GetTotalCount(), the "before" figure uses GetTotalCount(), and the "after"
    /// figure uses TotalCount.
    /// </summary>
    protected void RefreshEventPointMessage(int rewardCount)
    {
		string value = string.Empty;

		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "battle_result_eventpoint_point_format");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirmShort, "mst_enemy_id");
		}
		
		// For example, with GetTotalCount() at 4 and TotalCount at 2, the template receives "4"
		// and "1".
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.TotalCount - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
			m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "option_gameoption_on");
			m_Message.alignment = TextAnchor.UpperLeft;
			m_Message2.alignment = TextAnchor.UpperCenter;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleCenter;
		}
    }

    /// <summary>
    /// Every balance read here uses GetTotalCount(), so the branch and both figures stay
    /// consistent with each other.
    /// </summary>
    protected void RefreshGachaMessage(int rewardCount)
    {
		string value = string.Empty;
		
		// For example, a balance of 3 gives "3" and "2"; a balance of 0 takes the short template
		// and passes "0" and "-1".
		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirm, "android.os.StatFs");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirmShort, "gacha_consume_confirm_popup_title");
		}
		
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
		    m_Message.text = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueRewardLost, "back_date");
			m_Message.alignment = TextAnchor.UpperCenter;
			// The balance line is aligned lower left under the notice and upper left without it.
			m_Message2.alignment = TextAnchor.LowerLeft;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.UpperLeft;
		}
    }

    /// <summary>
    /// Follows the same pattern as RefreshGachaMessage: the branch and both figures read
    /// GetTotalCount(). The full template comes from Menu and the short one from TutorialText.
    /// </summary>
    protected void RefreshAnnounceMessage(int rewardCount)
    {
		string value = string.Empty;
		
		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "event/announce/EventAnnounce_text");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirmShort, "multi");
		}
		
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
		    m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "story_voice_id");
			m_Message.alignment = TextAnchor.UpperLeft;
			// With a notice, the balance line is aligned upper centre; without one, it is aligned
			// middle right.
			m_Message2.alignment = TextAnchor.UpperCenter;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleRight;
		}
    }

    /// <summary>
    /// The branch reads GetTotalCount(), while both shown figures read TotalCount, so the displayed
    /// difference is always m_ContinueCost.
    /// </summary>
    protected void RefreshLogMessage(int rewardCount)
    {
		string value = string.Empty;

		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirm, "Log Delete");
		}
		else
		{
		    value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirmShort, "raid_boss_hp_format");
		}
		
		// For example, with TotalCount 2 this passes "2" and "1", even when GetTotalCount() picked
		// the branch from a different value.
		value = string.Format(value, GameDataHub.TotalCount.ToString(), (GameDataHub.TotalCount - m_ContinueCost).ToString());

		m_Message2.text = value;
		if(rewardCount != 0)
		{
		    m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "common_week_wednesday");
			m_Message.alignment = TextAnchor.UpperCenter;
			m_Message2.alignment = TextAnchor.LowerCenter;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.UpperLeft;
		}
    }

    /// <summary>
    /// Both templates come from the Menu category and the notice from TutorialText. The branch and
    /// both figures read GetTotalCount().
    /// </summary>
    protected void RefreshCharacterMessage(int rewardCount)
    {
		string value = string.Empty;

		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "mst_personal");
		}
		else
		{
		    value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "charaID");
		}
	
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		// With a notice, the balance line sits upper right below an upper-centre notice; without
		// one, it is aligned middle right.
		if (rewardCount != 0)
		{
		    m_Message.text = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueRewardLost, "bgm");
			m_Message.alignment = TextAnchor.UpperCenter;
			m_Message2.alignment = TextAnchor.UpperRight;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleRight;
		}
    }

	public override void Open( Action onDecide , Action onCancel , Action onClosed )
	{
		// Overrides the base Open, keeping the same callback forwarding as the other Open variants
		// with its own fixed vector.
		_Open(new Vector3(0.8f,0.8f,1f) , onDecide, onCancel, onClosed);
	}

    /// <summary>
    /// Every balance read here uses GetTotalCount(). The full template comes from TutorialText and
    /// the short one from Menu.
    /// </summary>
    protected void ShowLevelMessage(int rewardCount)
    {
		string value = string.Empty;
		
		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirm, "menu_com_title_pvpconfirmation");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "{0:#,0}");
		}
		
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
			m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "back_menu");
			m_Message.alignment = TextAnchor.UpperCenter;
			// The balance line is aligned lower right when the notice is shown and upper right
			// when it is cleared.
			m_Message2.alignment = TextAnchor.LowerRight;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.UpperRight;
		}
    }

    public void OpenWithFade(Action onDecide, Action onCancel, Action onClosed)
	{
		// Only the vector differs from OpenWithSlide and OpenWithPunch.
		_Open(new Vector3(884f, 538f, 1828f) , onDecide, onCancel, onClosed);
	}

    /// <summary>
    /// The branch uses GetTotalCount(), while both shown figures use the count accessors.
    /// </summary>
    protected void RefreshMenuMessage(int rewardCount)
    {
		string value = string.Empty;
		
		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirm, "mstCardIDs");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "cdf_icon_corest_{0}_{1}");
		}
		
		// The before figure reads GetTotalCount() and the after figure reads TotalCount. For
		// example, 6 and 4 give "6" and "3".
		value = string.Format(value, GameDataHub.GetTotalCount().ToString(), (GameDataHub.TotalCount - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		if(rewardCount != 0)
		{
			m_Message.text = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueRewardLost, "info_time");
			m_Message.alignment = TextAnchor.UpperCenter;
			// Both cases centre the balance line vertically; only the notice text differs between
			// them.
			m_Message2.alignment = TextAnchor.MiddleCenter;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.MiddleCenter;
		}
    }

    /// <summary>
    /// The branch and the "after" figure use GetTotalCount(), and the "before" figure uses
    /// TotalCount.
    /// </summary>
    protected void RefreshWebviewMessage(int rewardCount)
    {
		string value = string.Empty;
		
		if(GameDataHub.GetTotalCount() >= m_ContinueCost)
		{
			value = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueConfirm, "MenuPrefabs/Webview");
		}
		else
		{
			value = TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueConfirmShort, "MenuStageBattleSelect");
		}
		
		// For example, with TotalCount 5 and GetTotalCount() at 2, the template receives "5" and
		// "1".
		value = string.Format(value, GameDataHub.TotalCount.ToString(), (GameDataHub.GetTotalCount() - m_ContinueCost).ToString());

		m_Message2.text = value;
		
		// A nonzero count shows the TutorialText notice aligned upper left with the balance line
		// middle left. Otherwise the notice is cleared and the balance line is aligned lower
		// centre.
		if(rewardCount != 0)
		{
			m_Message.text = TextCatalog.GetText(TextCategory.TutorialText, TextKeys.ContinueRewardLost, "PopupOptionMain");
			m_Message.alignment = TextAnchor.UpperLeft;
			m_Message2.alignment = TextAnchor.MiddleLeft;
		}
		else
		{
			m_Message.text = string.Empty;
			m_Message2.alignment = TextAnchor.LowerCenter;
		}
    }
}
