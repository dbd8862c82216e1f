/*
 * Runs the heal cut-in as one coroutine: it fades the world cut-in in, waits for the child cut-in
 * and the character, then shows the text and a start animation. It then waits for a tap and after
 * that a long press; a flick during either wait rejects the heal. On a long press it sends the
 * heal request and plays the thanks effect, voice and message, then waits for the request callback
 * and one more tap before hiding the character and calling End.
 */
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒールキャラカットイン.
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
	public override IEnumerator Play() {
		// The touch guard appears only while the tutorial is incomplete and the Recovery
		// description has not been checked yet.
		if (TutorialManager.IsTutorialIncomplete && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescType.Recovery)) {
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		// Ramps a value from 0 to 1 over 0.3 seconds and passes each step to the honorific setup.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f,
		                                      1f,
		                                      0.3f,
		                                      (float val)=>{
			SettingUiWorldCutInInitializeHonorific(val);
		}));
		m_CutInChild.Show(false);

		SoundManager.PlaySE(29u, false);
		bool cutInEnded = false;
		while (cutInEnded == false) {
			cutInEnded = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds(0.4f);
		m_CutInChild.Hide();
		// Waits at least one frame and then until m_Chara exists, since the text, voice and later
		// SetForm and SetFace calls need it.
		do {
			yield return null;
		} while (m_Chara == null);

		DispTextArea();
		Coroutine voiceCoroutine = StartCoroutine(PlayVoiceWait(BattleConfig.BattleEventType.HealRequest, m_CharaID));
		bool startAnimEnded = false;
		m_StartAnimCutInChild.PlayAnim("Play", 0f);
		while(startAnimEnded == false) {
			startAnimEnded = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = false;
		if (TutorialManager.IsTutorialIncomplete) {
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescType.Recovery);
		}
		m_TapButton.interactable = true;
		// Clears any earlier tap, so only a tap made after the button is enabled ends this wait.
		m_TapEnd = false;
		var flickRejected = false;
		while (true)
		{
			yield return null;
			if (IsEnableFlick()) {
				flickRejected = CheckFlick();
				if (flickRejected) {
					// RejectHealAction runs as its own coroutine and this one exits, so End is not
					// called on this path.
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}

			if (m_TapEnd == true) {
				yield return StartCoroutine(CloseTextArea());
				break;
			}
		}
		//ロングタップ演出開始
		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp(true);

		while (true)
		{
			yield return null;
			if (IsEnableFlick()) {
				flickRejected = CheckFlick();
				if (flickRejected) {
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}

			if (m_LongPressEnd == true) {
				// API処理
				bool healDone = false;
				// The request runs while the effect plays; healDone is only checked after the
				// thanks text opens.
				m_APIHeal(m_RequestHash, () => {
					healDone = true;
				});

				SetActiveHealHelp(false);
				m_CharaLongButton.interactabale = false;

				SoundManager.PlaySE(31u, false);
				m_HealEndEff.SetActive(true);
				yield return UtilBattle.CreateWaitForSeconds(0.7f);
				m_Chara.SetForm(0, false);
				m_Chara.SetFace(this.SMILE_FACE_NO);
				SoundManager.StopAllVoice();
				// Stops the request voice so it cannot play over the thanks voice.
				if (voiceCoroutine != null) { StopCoroutine(voiceCoroutine); }
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.HealThanks, m_CharaID);	// キャラクタボイス - お礼
				if (m_HealTHANKMsg != null) {
					ChangeMessage(m_HealTHANKMsg.Text);	// 回復後 - あったか～い、落ち着~く
				} else {
					ChangeMessage(string.Empty);
				}
				yield return StartCoroutine(OpenTextArea());
				do {
					yield return null;
				} while (healDone == false);
				m_TapButton.interactable = true;
				m_TapEnd = false;
				while (true)
				{
					yield return null;
					if (m_TapEnd == true) {
						CloseText();
						yield return StartCoroutine(CharaHide());
						break;
					}
				}
				// Leaves the long-press loop so that End runs exactly once.
				break;
			}
		}
		End();
	}
}
