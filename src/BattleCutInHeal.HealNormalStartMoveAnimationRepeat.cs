/*
 * Runs the healing cut-in as one coroutine. It fades in the background, waits for the cut-in and
 * the character, shows the text and queues a voice, then plays the start animation. It then waits
 * for a tap to close the text and for a long press that sends the heal request; a flick during
 * either wait starts RejectHealAction and ends the sequence without calling End. After the request
 * it shows the thanks face, voice and text, waits for the heal callback and a final tap, hides the
 * character and calls End.
 */
#pragma warning disable 169

/*====================================================================================*/

using System.Collections;										// コルーチンを使用する為のＩｍｐｏｒｔ
using System.Collections.Generic;
using UnityEngine;												// ＵｎｉｔｙエンジンのＩｍｐｏｒｔ
using SMLD;

/* ========================================================================= */
/*     <CLASS> BattleCutInHeal </CLASS>
	 <ROLE> 戦闘場面のHP回復演出 </ROLE>
 */
/* ========================================================================= */
public partial class BattleCutInHeal : BattleCutInBase {

	/* ------------------------------------------------------------------------- */
	/*     非同期処理
	 */
	/* ------------------------------------------------------------------------- */
	private IEnumerator  HealNormalStartMoveAnimation ()
	{
		// Set to true just before m_APIHeal and cleared by its callback, so the final tap is only
		// enabled after the request answers.
		bool l_IsHealWait = false;
		// Kept so the queued voice can be stopped before the thanks voice plays.
		Coroutine l_VoiceCoroutine = null;
#region UI表示タイミング
		if( TutorialManager.NDMNOGPDMOB() && TutorialManager.Instance.COPBGBBCPAC (TutorialManager.BattleDescType.Recovery) == false ) {
			TutorialManager.Instance.ShowTouchGuard();
		}

		// Fades m_BackGroundGroup alpha from 0 to 1 over 0.3; the yield waits for the fade to
		// finish.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.3f, (x) => {
			m_BackGroundGroup.alpha = x;
		}, null));
		m_CutInChild.disp (false);
		SoundManager.PlaySE( 29, true );	// 回復SE

		bool l_IsCutInEnd = false;
		while( l_IsCutInEnd == false ) {
			l_IsCutInEnd = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds( BattleDefine.CUT_IN_PARALLAX_DROP_WAIT );
		m_CutInChild.hide();
#endregion
		// Yields at least one frame, then keeps waiting until m_Chara has been assigned.
		do {
			yield return null ;
		} while( m_Chara == null );

		DispTextArea();
#region ボイス再生
		// PlayVoiceWait holds this voice back until m_IsPlayVoice is false.
		l_VoiceCoroutine = StartCoroutine(PlayVoiceWait ( BattleConfig.BattleEventType.CharaVirusRemoveOK, m_CharaID ));
#endregion
		/*------------------------------------------------------------------
		 */
		bool l_IsStartAnimEnd = false;

		m_StartAnimCutInChild.PlayAnim( 
								"2"// 回復時のアニメーション
								, BattleDefine.BATTLE_ANIM_LOOP_TELOP_TIME );

		// Polls once per frame, then stops the animation and disables its animator.
		while (l_IsStartAnimEnd == false) {
			l_IsStartAnimEnd = m_StartAnimCutInChild.CheckEnd();
			yield return null ;
		}
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = false;
#region チュートリアル用処理(戦闘開始演出終了後に実施)
		if (TutorialManager.IsTutorialIncomplete) {
			TutorialManager.Instance.TutorialBattleDesc(TutorialManager.BattleDescType.Recovery);
		}
#endregion
		m_TapButton.interactable = true;

		// Cleared after the button is enabled, so only a later tap ends the loop below.
		m_TapEnd = false;
		bool l_IsFlick = false;

		// Each frame, a flick is checked before the tap, so a flick wins when both happen in the
		// same frame.
		while( true ) {
			yield return null;

			if( IsEnableFlick() ) {
				l_IsFlick = CheckFlick();
				if( l_IsFlick == true ) {
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}

			if( m_TapEnd == true ) {
				/*------------------------------------------------------------------
				 *	■メッセージ消去
				 */
				yield return StartCoroutine(CloseTextArea());
				break;
			}
		}// while( true )

#region UI操作可能
		/*
		 *	■回復ボタン有効化
		 */
		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp( false );
#endregion

		/*
		 *	■選択待ち
		 */
		while( true ) {
			yield return null;

			if( IsEnableFlick() ) {
				l_IsFlick = CheckFlick();
				if( l_IsFlick == true ) {
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}

			if( m_LongPressEnd == true ) {
				l_IsHealWait = true;
				m_APIHeal (m_RequestHash, () => {
					l_IsHealWait = false;
				});

				SetActiveHealHelp( false );

				//回復ボタンを押せなくする
				m_CharaLongButton.interactabale = false;

				SoundManager.PlaySE( 42, true );// SE

				m_HealEndEff.SetActive( true );

				// Waits 21 times BattleDefine.ONE_FRAME after the heal effect starts.
				yield return UtilBattle.CreateWaitForSeconds (21.0f * BattleDefine.ONE_FRAME);
				break;
			}
		}// while( true )

		/*------------------------------------------------------------------
		 *	■感謝セリフ表示
		 */
		m_Chara.SetForm( 0, true );
		m_Chara.SetFace( SMILE_FACE_NO );

		/*
		 *	■感謝セリフ再生
		 */
		SoundManager.ResumeVoice();
		// Stops the queued voice if it has not played yet, so it cannot overlap the thanks voice.
		if (l_VoiceCoroutine != null ) {
			StopCoroutine(l_VoiceCoroutine);
		}
		UtilBattle.PlayVoice (BattleConfig.BattleEventType.CharaThank, m_CharaID, null);

		/*
		 *	■感謝セリフ再生(テキスト)
		 */
		if (m_HealTHANKMsg != null) {
			ChangeMessage (m_HealTHANKMsg.PAEFGLOPBPF ());
		} else {
			ChangeMessage( string.Empty );
		}

		yield return StartCoroutine (OpenTextArea());

		// The do-while yields at least one frame even if the callback has already run.
		do {
			yield return null;
		} while (l_IsHealWait == true);

		m_TapButton.interactable = true;
		m_TapEnd = false;

		while( true ) {
			yield return null;

			if( m_TapEnd == true ) {
				/*------------------------------------------------------------------
				 *	■キャラアウト後演出
				 */
				CloseText ();

				yield return StartCoroutine (CharaHide());
				break;
			}
		}// while( true )

		// Reached only along the tap path; both flick exits return earlier.
		End();
	}

	private System.Collections.IEnumerator PlayVoiceWait(BattleConfig.BattleEventType   enCLKind      ,
														 uint                  nCID         )
	{
		// Checks m_IsPlayVoice once per frame; the voice plays on the first frame it reads false.
		do																		// 音声再生待ち
		{
			yield return null ;
		} while( m_IsPlayVoice );
		UtilBattle.PlayVoice( enCLKind ,
							  nCID     ,
							  null      );										// 声の再生
	}
}
