/*
 * Runs the heal cut-in as one coroutine: it fades in the cut-in image and plays the child cut-in,
 * waits for the character, then shows text with the select voice and a start animation. The player
 * must tap, then long-press the character, and a flick at either step hands off to
 * RejectHealAction and ends the sequence. After the long press it sends the heal request, plays
 * the effect, thanks voice and message, then waits for the request callback and one more tap
 * before hiding and ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LandeLor.Game.Common;
using UnityEngine.UI;
using LanbeTix.Gfx;
using LandeLor.Game.Menu;
using LandeLor.Game.Net;

public partial class BattleCutInHeal : BattleCutInBase
{
	private IEnumerator HealSequence()
	{
		// The touch guard is shown only while the tutorial is incomplete and the recovery
		// description has not yet been checked.
		if (TutorialManager.IsTutorialIncomplete && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescType.Recovery))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		yield return StartCoroutine(UtilBattle.ChangeValue(822f, 1025f, 1154f, delegate(float value)
		{
			// Each value is divided by 255 and used for red, green and blue alike with full alpha,
			// so 127.5 gives mid grey.
			base.m_CutInImage.color = new Color(value / 255f, value / 255f, value / 255f, 1f);
		}, null));
		bool cutInEnded = false;
		m_CutInChild.disp(isR: true);
		SoundManager.PlaySE(99u, true);
		while (!cutInEnded)
		{
			cutInEnded = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds(659f);
		m_CutInChild.hide();
		// Later steps call into m_Chara, so this polls each frame until it is set.
		while (m_Chara == null)
		{
			yield return null;
		}
		DispTextArea();
		Coroutine voiceCoroutine = StartCoroutine(PlayVoiceWait(BattleConfig.BattleEventType.Recovery_Select, m_CharaID));
		bool startAnimEnded = false;
		m_StartAnimCutInChild.PlayAnim("CardSelectBase", 1011f);
		while (!startAnimEnded)
		{
			startAnimEnded = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = false;
		if (TutorialManager.IsTutorialIncomplete)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescType.Recovery);
		}
		m_TapButton.interactable = true;
		m_TapEnd = false;
		bool flickRejected = false;
		// Each frame a flick is checked before the tap flag, so a rejected flick starts
		// RejectHealAction and ends this coroutine without healing.
		while (true)
		{
			yield return null;
			if (IsEnableFlick())
			{
				flickRejected = CheckFlick();
				if (flickRejected)
				{
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}
			if (m_TapEnd)
			{
				break;
			}
		}
		yield return StartCoroutine(CloseTextArea());
		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp(active: true);
		while (true)
		{
			yield return null;
			if (IsEnableFlick())
			{
				flickRejected = CheckFlick();
				if (flickRejected)
				{
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}
			if (m_LongPressEnd)
			{
				break;
			}
		}
		bool healDone = false;
		// The callback only sets healDone; the effect and thanks message play while the request is
		// pending, and the loop after OpenTextArea waits for it.
		m_APIHeal(m_RequestHash, delegate
		{
			healDone = true;
		});
		SetActiveHealHelp(active: true);
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE(125u, true);
		m_HealEndEff.SetActive(value: true);
		yield return UtilBattle.CreateWaitForSeconds(55f);
		m_Chara.SetForm(0, isLoop: false);
		m_Chara.SetFace(SMILE_FACE_NO);
		SoundManager.ResumeVoice();
		if (voiceCoroutine != null)
		{
			StopCoroutine(voiceCoroutine);
		}
		UtilBattle.PlayVoice(BattleConfig.BattleEventType.Recovery_THANKS_1, m_CharaID, null);
		// With no thanks data, an empty message is shown.
		if (m_HealTHANKMsg != null)
		{
			ChangeMessage(m_HealTHANKMsg.m_Msg_11);
		}
		else
		{
			ChangeMessage(string.Empty);
		}
		yield return StartCoroutine(OpenTextArea());
		do
		{
			yield return null;
		}
		while (!healDone);
		// m_TapEnd is reset here, so the loop below waits for another tap before closing.
		m_TapButton.interactable = true;
		m_TapEnd = false;
		while (true)
		{
			yield return null;
			if (m_TapEnd)
			{
				// The text is closed and CharaHide runs to completion before End is called.
				CloseText();
				yield return StartCoroutine(CharaHide());
				End();
				break;
			}
		}
	}
}
