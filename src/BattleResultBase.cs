/*
 * Base for result screens that throttles taps. Disp starts a 0.5 second wait. UpdateResult counts
 * it down with GameTime.DeltaTime and clamps it at zero. OnTap ignores taps while time remains;
 * otherwise it restarts a 0.3 second wait and calls OnTapAction.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BattleResultBase : MonoBehaviour
{
	//初回でリザルトの表示が終わる時に必要
	public const float CONST_FIRST_TAP_WAIT_TIME = 0.5f;

	public const float CONST_TAP_WAIT_TIME = 0.3f;

	protected Action m_NextTapCallback;

	protected float m_TapWaitTime;

	public virtual void Initialize( EventDataResponse battleResult, Action nextTapCallback, BattleResultManager btlResultMgr )
	{
		m_NextTapCallback = nextTapCallback;
	}

	public virtual void Disp()
	{
		//初回は連打防止 ちょっと待つ
		m_TapWaitTime = CONST_FIRST_TAP_WAIT_TIME;
	}

	/// <summary>
	/// Must be called every frame; if not, taps stay blocked after Disp.
	/// </summary>
	public virtual void UpdateResult()
	{
		if( m_TapWaitTime > 0.0f )
		{
			m_TapWaitTime -= GameTime.DeltaTime;

			if( m_TapWaitTime <= 0.0f )
			{
				m_TapWaitTime = 0.0f;
			}
		}
	}

	public void OnTap()
	{
		if( m_TapWaitTime > 0.0f )
		{
			return;
		}

		m_TapWaitTime = CONST_TAP_WAIT_TIME;

		OnTapAction();
	}

	/// <summary>
	/// Subclasses may override this. By default it calls the callback stored by Initialize.
	/// </summary>
	protected virtual void OnTapAction()
	{
		m_NextTapCallback();
	}
}
