/*
 * Runs the heal cut-in as one coroutine that moves stage by stage by checking flags each frame.
 * The cut-in fades out and finishes, then the character intro plays, then the player taps and
 * long-presses. A flick during either wait starts RejectHealAction and ends this coroutine without
 * reaching End. The heal request is sent through m_APIHeal, but its callback flag is awaited only
 * after the thank-you message opens, so the request overlaps the effects. End runs last, after the
 * final tap and CharaHide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class BattleCutInHeal : BattleCutInBase
{
	/// <summary>
	/// 『回復を受けた本種』カットイン再生から長押し終了まで
	/// </summary>
	public IEnumerator HealSequence()
	{
		// The touch guard is shown only when the accept flag is enabled and the Recovery
		// explanation has not yet been checked.
		if( TutorialManager.isEnableAcceptFlag() )
		{
			if( TutorialManager.Instance.IsBattleCheck( TutorialManager.BattleDescType.Recovery ) == false )
			{
				TutorialManager.Instance.ShowTouchGuard();
			}
		}

		yield return StartCoroutine( UtilBattle.ChangeValue( Define.Battle.CUT_IN.HEAL.ALPHA_RATE, 0, 0.3f, ( alpha ) => m_CutInChild.setLocalAlpha( alpha ), null ) );

		m_CutInChild.disp( false );
		SoundManager.PlaySE( SoundID.BATTLE.CUT_IN_RECOVER_04 );

		bool isEndCutIn = false;
		while( !isEndCutIn )
		{
			isEndCutIn = m_CutInChild.CheckEnd();
			yield return null;
		}

		yield return UtilBattle.CreateWaitForSeconds( BattleConfig.ACTION_TIMINGS.CUTIN_HEAL_03 );

		m_CutInChild.hide();
		// Waits at least one frame, then keeps waiting until m_Chara is assigned, because later
		// steps call SetForm and SetFace on it.
		do
		{
			yield return null;
		} while( m_Chara == null );

		DispTextArea();
		// ボイス再生.
		Coroutine playWait = StartCoroutine( PlayVoiceWait( BattleConfig.BattleEventType.RECEIVE_LIFE, m_CharaID ) );

		bool isEndStartAnim = false;
		m_StartAnimCutInChild.PlayAnim( "card/cardDetail", 2.09f * 1000f );
		while( !isEndStartAnim )
		{
			isEndStartAnim = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = false;

		// チュートリアル用.
		if( TutorialManager.IsTutorialIncomplete )
		{
			TutorialManager.Instance.TutorialBattleDesc( TutorialManager.BattleDescType.Recovery );
		}

		m_TapButton.interactable = true;
		m_TapEnd = false;

		// タップ待ち（フリックで回復拒否）
		do
		{
			yield return null;
			if( IsEnableFlick() )
			{
				bool isFlick = CheckFlick();
				if( isFlick )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while( m_TapEnd == false );

		yield return StartCoroutine( CloseTextArea() );

		m_CharaLongButton.interactabale = true;
		this.SetActiveHealHelp( true );

		// 長押し待ち（フリックで回復拒否）
		do
		{
			yield return null;
			if( IsEnableFlick() )
			{
				bool isFlick = CheckFlick();
				if( isFlick )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while( m_LongPressEnd == false );

		bool isHealEnd = false;
		// The callback only sets isHealEnd, and the coroutine carries on without waiting for it;
		// the flag is polled after the message opens.
		m_APIHeal( m_RequestHash, ()=>{
			isHealEnd = true;
		} );

		this.SetActiveHealHelp( false );
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE( 95, false );
		m_HealEndEff.SetActive( true );

		yield return UtilBattle.CreateWaitForSeconds( BattleConfig.ACTION_TIMINGS.LIFE_START );

		this.m_Chara.SetForm( 1, true );
		this.m_Chara.SetFace( this.SMILE_FACE_NO );

		SoundManager.ResumeVoiceSafely();
		// Stops the earlier voice-wait coroutine before the end voice is played.
		if( playWait != null ){
			StopCoroutine( playWait );
		}

		UtilBattle.PlayVoice( BattleConfig.BattleEventType.RECEIVE_LIFE_END, m_CharaID);

		if( m_HealTHANKMsg != null ){
			this.ChangeMessage( m_HealTHANKMsg.MSG_SHORT_2 );
		} else {
			this.ChangeMessage( string.Empty );
		}

		yield return StartCoroutine( OpenTextArea() );

		// 回復通信終了待ち
		do
		{
			yield return null;
		} while( !isHealEnd );

		m_TapButton.interactable = true;
		// The flag is cleared with the button enabled, so the final tap wait ends when the player
		// taps.
		m_TapEnd = false;

		do
		{
			yield return null;
		} while( m_TapEnd == false );

		CloseText();
		yield return StartCoroutine( CharaHide() );

		End();
	}
}
