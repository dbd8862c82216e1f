/*
 * Runs the event part of the battle result screen as a phase machine: an optional point popup,
 * then optional rewards, then the end, where the base class's m_NextTapCallback is invoked.
 * Initialize reads point info and rewards from the response. It creates the reward view only when
 * a reward list exists. Three per-frame entry points each run the base update, then move on from
 * whichever phase is pending; they differ in which tap controls they show and how far they move
 * on. Button handlers and the reward callback all call the base class's OnTap, and OnTapAction
 * holds this class's response for each phase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// イベント結果更新
/// </summary>
public class BattleResultEvent : BattleResultBase
{
	[SerializeField]
	private BattleResultEventReward m_EventRewardPref;

	[SerializeField]
	[HeaderAttribute("ポイントポップアップ")]
	private GameObject m_PointPopup;

    [SerializeField]
    private Text m_PointText;

    [SerializeField]
    private Text m_BefPointText;

    [SerializeField]
    private Text m_AftPointText;

	/// <summary>
	/// 現在の状態
	/// </summary>
	private EventPhase m_Phase;

	/// <summary>
	/// 報酬の管理
	/// </summary>
	private BattleResultEventReward m_EventReward;

	/// <summary>
	/// イベントポイント情報
	/// </summary>
	private StoryPointInfo m_PointInfo;

	/// <summary>
	/// 結果画面のマネージャー
	/// </summary>
	private BattleResultManager m_ResultManager;

	/// <summary>
	/// Phases are declared in order, but a step is skipped when point info or rewards are missing;
	/// End is the final state.
	/// </summary>
	private enum EventPhase
	{
		GetEventPointStart,

		GetEventPoint,

		GetEventRewardStart,

		GetEventReward,

		EndStart,

		End
	}

	/// <summary>
	/// 獲得ポイントの画面を剥く処理
	/// </summary>
	public void HideEventPoint()
	{
		// Like the other click handlers, this passes a tap to OnTap.
		OnTap();
	}

    /// <summary>
    /// ポイント画面を剥くボタンが押された時
    /// </summary>
	public void HandlePointPopupClick()
	{
		OnTap();
	}

    /// <summary>
    /// イベントポイントを獲得する
    /// </summary>
	private void EventPointStart()
	{
		m_Phase = EventPhase.GetEventPoint;

		m_PointPopup.gameObject.SetActive(true);

		// Points are shown with thousands separators. A bonus line using BefPointText and
		// MultipleText is added only when MultipleText is not empty.
		m_PointText.text = string.Format(TextCatalog.GetText(TextKeys.RESULT_BOSS_POINT, string.Empty), GameHelper.FormatWithThousands(m_PointInfo.PointText));

		if (!string.IsNullOrEmpty(m_PointInfo.MultipleText))
		{
			m_PointText.text += "\n" + string.Format(TextCatalog.GetText(TextKeys.RESULT_BOSS_BONUS, string.Empty),
																										GameHelper.FormatWithThousands(m_PointInfo.BefPointText),
																										GameHelper.FormatWithThousands(m_PointInfo.MultipleText));
		}

        // One format string is used for both the before and after totals.
        string FormatText = TextCatalog.GetText(TextKeys.RESULT_BOSS_BEFPOINT, string.Empty);

        m_BefPointText.text = string.Format(FormatText, GameHelper.FormatWithThousands(m_PointInfo.BefPoint));
        m_AftPointText.text = string.Format(FormatText, GameHelper.FormatWithThousands(m_PointInfo.AftPoint));
	}

    /// <summary>
    /// 獲得ポイントを剥く
    /// </summary>
	private void EventPointEndStart()
	{
		// Turns the tap button back on without its text and invokes the base continuation. The
		// phase stays GetEventPoint, so a later tap closes the popup.
		if (m_ResultManager != null)
		{
			m_ResultManager.SetTapButtonTextActive(false);

			m_ResultManager.SetTapButtonActive(true);
		}

		m_NextTapCallback.Invoke();
	}

    /// <summary>
    /// 報酬ボタンが押された時
    /// </summary>
	public void HandleRewardClick()
	{
		OnTap();
	}

    /// <summary>
    /// 毎フレームの結果更新
    /// </summary>
	public void UpdatePointResult()
	{
		// startPhase detects that the popup opened in this same call, and in that case
		// EventPointEndStart runs at once. Without point info, the phase jumps to GetEventReward
		// without calling DispReward.
		EventPhase startPhase = m_Phase;

		base.UpdateResult();

		if (m_Phase == EventPhase.GetEventPointStart)
		{
			if (m_ResultManager != null)
			{
				m_ResultManager.SetTapButtonTextActive(true);

				m_ResultManager.SetTapButtonActive(false);
			}

			if (m_PointInfo != null)
			{
				EventPointStart();
			}
			else
			{
				m_Phase = EventPhase.GetEventReward;
			}
		}

		if (startPhase == EventPhase.GetEventPointStart && m_Phase == EventPhase.GetEventPoint)
		{
			EventPointEndStart();
		}
	}

	private void EventEndStart()
	{
		m_Phase = EventPhase.End;

		if (m_ResultManager != null)
		{
			m_ResultManager.SetTapButtonTextActive(true);
            m_ResultManager.SetTapButtonActive(true);
		}

		m_NextTapCallback.Invoke();
	}

	public override void UpdateResult()
	{
		// With neither point info nor rewards, one call moves through GetEventRewardStart and
		// EndStart to End and invokes the callback. With rewards, it stops at GetEventReward once
		// they are displayed.
		base.UpdateResult();

		if (m_Phase == EventPhase.GetEventPointStart)
		{
			if (m_ResultManager != null)
			{
				m_ResultManager.SetTapButtonTextActive(false);

				m_ResultManager.SetTapButtonActive(false);
			}

			if (m_PointInfo != null)
			{
				EventPointStart();
			}
			else
			{
				m_Phase = EventPhase.GetEventRewardStart;
			}
		}

		if (m_Phase == EventPhase.GetEventRewardStart)
		{
			if (m_EventReward != null)
			{
				DispReward();
			}
			else
			{
				m_Phase = EventPhase.EndStart;
			}
		}

		if (m_Phase == EventPhase.EndStart)
		{
			EventEndStart();
		}
	}

    /// <summary>
    /// 報酬表示からのコールバック
    /// </summary>
    void CallbackEventReward()
	{
		OnTap();
	}

    /// <summary>
    /// 終了ボタンが押された時
    /// </summary>
	public void HandleEndClick()
	{
		OnTap();
	}

	public void UpdateRewardResult()
	{
		base.UpdateResult();

		if (m_Phase == EventPhase.GetEventPointStart)
		{
			if (m_ResultManager != null)
			{
				m_ResultManager.SetTapButtonTextActive(true);

				m_ResultManager.SetTapButtonActive(true);
			}

			if (m_PointInfo != null)
			{
				EventPointStart();
			}
			else
			{
				m_Phase = EventPhase.GetEventRewardStart;
			}
		}

		// ShowNextReward displays the rewards again and moves to End. Without a reward view, the
		// phase also becomes End, but no callback is invoked.
		if (m_Phase == EventPhase.GetEventReward)
		{
			if (m_EventReward != null)
			{
				ShowNextReward();
			}
			else
			{
				m_Phase = EventPhase.End;
			}
		}

		if (m_Phase == EventPhase.EndStart)
		{
			EventEndStart();
		}
	}



	/// <summary>
	/// Rewards come from EventData.Parameters and point info from EventData.Background. A null list
	/// leaves m_EventReward null, which later phases treat as having no rewards.
	/// </summary>
	public override void Initialize(EventDataResponse response, System.Action endCallback, BattleResultManager manager)
	{
		base.Initialize(response, endCallback, manager);

		m_ResultManager = manager;

		List<MenuEntry> rewards = response.EventData.Parameters;

		m_PointInfo = response.EventData.Background;

		m_Phase = EventPhase.GetEventPointStart;

		m_PointPopup.SetActive(false);

		m_EventReward = null;

		if (rewards != null)
		{
			m_EventReward = Instantiate(m_EventRewardPref) as BattleResultEventReward;

			UtilBattle.AttachObject(m_EventReward.gameObject, transform);

			// The reward view reports that it is done through CallbackEventReward, which counts as
			// a tap.
			m_EventReward.Init(rewards, manager, CallbackEventReward);
		}
	}

    /// <summary>
    /// 報酬情報の表記
    /// </summary>
	private void DispReward()
	{
		m_Phase = EventPhase.GetEventReward;

		m_EventReward.Disp();
	}

    /// <summary>
    /// 押された時の処理
    /// </summary>
    protected override void OnTapAction()
	{
		// A tap during the point popup leads on to rewards (or to the end when there are none), and
		// a tap during rewards leads on to the end. Any other phase is forced to EndStart.
		switch (m_Phase)
		{
			case EventPhase.GetEventPoint:
				{
					m_PointPopup.gameObject.SetActive(false);

					if (m_EventReward != null)
					{
						DispReward();
					}
					else
					{
						EventEndStart();
					}
				}
				break;
			case EventPhase.GetEventReward:
				{
					m_EventReward.Hide();

					EventEndStart();
				}
				break;
			default:
				{
					m_Phase = EventPhase.EndStart;

					EventEndStart();
				}
				break;
		}
	}

    /// <summary>
    /// 二つ目の報酬を表示する
    /// </summary>
	private void ShowNextReward()
	{
		// End is set before the display, so a tap here goes through the default branch of
		// OnTapAction to the end.
		m_Phase = EventPhase.End;

		m_EventReward.Disp();
	}
}
