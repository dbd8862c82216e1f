/*
 * Shows the battle background on one image and can switch it to a new one by fading out the old
 * sprite and zooming it from 1 to 1.5 times. ChangeBGInit loads the old and new sprites and arms
 * the change. ChangingBG must then be called each frame, driving both animations from a shared
 * timer. When the scale animation finishes, End puts the new sprite on the first image at full
 * size and alpha.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BattleBGControl : MonoBehaviour
{
	// BGの拡大とか、BGのフェードとか行う背景のクラス

	[SerializeField]
	private Image m_BGImg01;

	[SerializeField]
	private Image m_BGImg02;
	
	private float m_Time;

	private bool m_IsFade;
	
	public void Init( Sprite firstBgSprits )
	{
		SetBG( firstBgSprits );
	}

	public void SetBG( Sprite bg )
	{
		m_BGImg01.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		UtilBattle.ChangeAlpha( m_BGImg01, 1.0f );

		m_BGImg01.sprite = bg;
	}

	public void ChangeBGInit( Sprite beforeBG, Sprite afterBG )
	{
		m_BGImg01.sprite = beforeBG;
		m_BGImg02.sprite = afterBG;

		m_Time      = 0.0f;
		m_IsFade = true;
	}

	public void ChangingBG( Action endCallback )
	{
		// Before ChangeBGInit, or once End has run, this returns at once and endCallback is never
		// called.
		if( !m_IsFade )
		{
			return;
		}

		m_Time += BattleManager.masterDeltaTime;

		UtilBattle.ChangeValue( m_Time, 1.0f, 0.0f, 1.0f, ( val ) =>
		{
			UtilBattle.ChangeAlpha( m_BGImg01, val );
		}, null );
		UtilBattle.ChangeValue( m_Time, new Vector3( 1.0f, 1.0f, 1.0f ), new Vector3( 1.5f, 1.5f, 1.5f ), 1.0f, ( valVec3 ) =>
		{
			m_BGImg01.transform.localScale = valVec3;
		}, End );

		// End is the completion action of the scale call above; if it ran during this call,
		// m_IsFade is now false and endCallback fires in the same frame.
		if( !m_IsFade )
		{
			endCallback();
		}
	}

	private void End()
	{
		m_IsFade = false;

		m_BGImg01.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		m_BGImg01.sprite = m_BGImg02.sprite;
		UtilBattle.ChangeAlpha( m_BGImg01, 1.0f );
	}
}
