/*
 * Plays a skill cut-in for player or enemy skills as one coroutine. First it scales the character
 * icon, fades it out and restores it, with sounds and a voice. Next it places a standing image on
 * a side chosen by skill type. A timed skill effect then drives damage hits, shakes, sounds and
 * character hiding from a clock built by summing BattleManager.masterDeltaTime each frame. While
 * the battle log is going it calls the end callback and stops early. Otherwise it waits for the
 * stand effect, hides the effects, calls End and resets every character's position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プレイヤースキルカットインのクラス
/// </summary>
public partial class BattleCutInPlayerSkill : BattleCutInBase {
    /// <summary>
    /// プレイヤー攻撃スキルカットイン
    /// </summary>
    public override IEnumerator RunCutIn() {
		// Not yielded, so it runs alongside the steps below; its callback ignores graphScale and
		// holds the icon at scale 1.
		StartCoroutine(UtilBattle.ChangeValue(0, 1f, 0.3f, graphScale => { var scale = new Vector3(1f, 1f, 1f); m_CharaIcon.SetIconScale(scale); }));

        m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
        m_IconSkillEff.SetActive(true);

		yield return UtilBattle.CreateWaitForSeconds(0.13f);

        {
			var scale = new Vector3(1f, 1f, 1f);
			// scale is one captured vector, updated on every step as the icon grows from 1 to 1.3
			// over 0.06 seconds.
			yield return StartCoroutine(UtilBattle.ChangeValue(1f, 1.3f, 0.06f, graphScale => { scale.x = scale.y = scale.z = graphScale; m_CharaIcon.SetIconScale(scale); }));
			SoundManager.PlaySE(27);
			yield return UtilBattle.CreateWaitForSeconds(0.5099999904632568f);
			m_ComSkillEff.disp(false);
			yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0, 0.3f, alphaValue => m_CharaIcon.ChangeRootAlpha(alphaValue)));
			// After the fade, the icon is returned to its original parent and position, and its
			// alpha and scale are restored.
			m_CharaIcon.transform.SetParent(m_OriginIconParent);
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1);
			m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
			yield return UtilBattle.CreateWaitForSeconds(0.2f);
			SoundManager.PlaySE(28);
			m_IconSkillEff.SetActive(false);
			m_ComSkillEff.disp(false);
			// A voice plays only when a character ID is set; attack kinds and buff kinds use
			// different event types, and other kinds play none.
			if (m_CharaID != 0) {
				if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyAttack) UtilBattle.PlayVoice(BattleConfig.BattleEventType.SkillAtk, m_CharaID);
				else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyBuff) UtilBattle.PlayVoice(BattleConfig.BattleEventType.SkillBuff, m_CharaID);
			}
			// The do-while yields at least one frame before polling for the end.
			do yield return null; while (!m_ComSkillEff.CheckEnd());
			m_ComSkillEff.hide();
			yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.3f, alphaValue => m_CharaIcon.ChangeRootAlpha(alphaValue)));
		}

		// Player attacks and enemy buffs use the left stand and the mirrored cases use the right;
		// any other kind keeps the previous m_PlayStandEff.
		if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyBuff) m_PlayStandEff = m_LeftStandEff;
		else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyAttack) m_PlayStandEff = m_RightStandEff;
        m_PlayStandEff.CharaImg.sprite = m_CardStand;
		var cutinPos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// Only y is zeroed, keeping x and z, and SetNativeSize then sizes the image to the sprite.
		cutinPos.y = 0;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = cutinPos;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1f,1f,1f);
		m_PlayStandEff.CharaImg.SetNativeSize();
        m_PlayStandEff.disp(false);
        m_PlayStandEff.AnimatorData.SetBool("end", false);

        yield return UtilBattle.CreateWaitForSeconds(0.5f);

		{
			SkillEffData skillData = m_SkillEff;
			skillData.disp(false);

			CutInSkillSetting setting = skillData.GetComponent<CutInSkillSetting>();
			var skillSetting = setting.GetSkillSetting();
			float time = 0;
			int i = 0;
			int screenShakeIndex = 0;
			int iconShakeIndex = 0;
			int seIndex = 0;

			// Each check gets the elapsed time and its own index by ref, so progress through each
			// list carries over between frames. Time grows after the yield, so the first checks
			// see 0. With a delta of 0.02 and m_EndTime 1.0, this runs about 50 frames.
			while (time < setting.m_EndTime) {
				CheckDamageHit(time, ref skillSetting, ref i);
				CheckScrShake(time, ref skillSetting.screenShakes, ref screenShakeIndex);
				CheckIconShake(time, ref skillSetting.iconShakes, ref iconShakeIndex);
				CheckPlaySE(time, ref skillSetting, ref seIndex);
				CheckHideChara(time, setting.HideCharaTime);
				yield return null;
				time += BattleManager.masterDeltaTime;
			}

			if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsGoing) GameTime.TimeScale = 0.3f;

			// Runs only if HideCharaTime is later than the time reached above, so hiding can still
			// happen then.
			while (time < setting.HideCharaTime) {
				yield return null;
				time += BattleManager.masterDeltaTime;
				CheckHideChara(time, setting.HideCharaTime);
			}
		}

		// This early exit skips the stand-effect wait, the hiding, End and the position resets.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsGoing) {
			if (m_endCallback != null) m_endCallback();
			yield break;
		}

		do yield return null; while (!m_PlayStandEff.CheckEnd());
		m_SkillEff.hide();
		m_PlayStandEff.hide();
		End();

		for (int index = 0; index < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++index) {
			SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[index].SetInitPos();
		}

		for (int index = 0; index < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++index) {
			SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[index].SetInitPos();
		}
    }
}
