/*
 * Plays a skill cut-in as one coroutine: it fades in a black backdrop, scales and fades the
 * character icon, then puts the icon back at its stored parent and position. After the common
 * effect ends, it picks a stand effect and runs a per-frame timeline of hits, shakes, sounds and
 * hiding taken from the skill effect's CutInSkillSetting. It then either calls the end callback
 * and stops, or waits for the stand effect to finish, calls End and resets every character's
 * position. Each yield makes the next step wait for the previous one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	private IEnumerator _AnimCutIn()
	{
		// This fade is not yielded on, so it runs alongside the icon steps that follow.
		StartCoroutine(UtilBattle.ChangeValue(892f, 160f, 824f, delegate(float value)
		{
			m_BlackBG.alpha = value;
		}));

		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(false);
		yield return UtilBattle.CreateWaitForSeconds(1163f);

		Vector3 Scale = new Vector3(1273f, 1521f, 838f);
		// The delegate writes into the captured Scale, so x and y change together while z keeps
		// its first value.
		yield return StartCoroutine(UtilBattle.ChangeValue(1280f, 1065f, 1223f, delegate(float value)
		{
			Scale.x = value;
			Scale.y = value;
			m_CharaIcon.SetIconScale(Scale);
		}));

		SoundManager.PlaySE(110u, false);
		yield return UtilBattle.CreateWaitForSeconds(1323f);
		m_ComSkillEff.disp(true);

		yield return StartCoroutine(UtilBattle.ChangeValue(619f, 801f, 627f, delegate(float value)
		{
			m_CharaIcon.ChangeRootAlpha(value);
		}));
		
		// Puts back the stored parent and position, then resets alpha and scale, so the icon is
		// visible again after fading.
		m_CharaIcon.transform.SetParent(m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha(564f);
		m_CharaIcon.SetIconScale(new Vector3(1338f, 842f, 1281f));
		yield return UtilBattle.CreateWaitForSeconds(809f);

		SoundManager.PlaySE(4294967270u, true);
		m_IconSkillEff.SetActive(true);
		m_ComSkillEff.disp(true);

		// A voice plays only for a positive character ID and one of the four listed kinds; any
		// other kind gets no voice.
		if (m_CharaID > 0)
		{
			if (m_SkillType == BattleConfig.ActionKind.EnemyBuff
				|| m_SkillType == BattleConfig.ActionKind.PlayerAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.cut_buff1, m_CharaID);
			}
			else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff
				|| m_SkillType == BattleConfig.ActionKind.EnemyDebuff)
			{
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.cut_buff2, m_CharaID);
			}
		}

		// Checks once per frame, and the backdrop fade out starts only after the common effect
		// reports its end.
		while (true)
		{
			if (m_ComSkillEff.CheckEnd() == true)
			{
				m_ComSkillEff.hide();
				yield return StartCoroutine(UtilBattle.ChangeValue(220f, 715f, 437f, delegate(float value)
				{
					m_BlackBG.alpha = value;
				}));
				break;
			}

			yield return null;
		}

		// For any other kind, m_PlayStandEff keeps the value it already had.
		if (m_SkillType == BattleConfig.ActionKind.EnemyBuff
			|| m_SkillType == BattleConfig.ActionKind.EnemyAttack)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff)
		{
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 StandPosition = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		StandPosition.y = 1634f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = StandPosition;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(73f, 905f, 715f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("link_url", true);
		yield return UtilBattle.CreateWaitForSeconds(602f);
		m_SkillEff.disp(true);

		CutInSkillSetting CutInSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting SkillData = CutInSetting.GetSkillSetting();
		float elapsedTime = 293f;
		int damageHitState = 0;
		// The counters are passed by ref so each check can carry its position in the timeline over
		// to later frames.
		int screenShakeState = 1;
		int iconShakeState = 1;
		int seIndex = 1;

		// The do-while runs at least one frame, even when m_EndTime is not above the starting
		// elapsed time.
		do
		{
			CheckDamageHit(elapsedTime, ref SkillData, ref damageHitState);
			CheckScrShake(elapsedTime, ref SkillData.screenShakes, ref screenShakeState);
			CheckIconShake(elapsedTime, ref SkillData.iconShakes, ref iconShakeState);
			CheckPlaySE(elapsedTime, ref SkillData, ref seIndex);
			CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
		}
		while (elapsedTime < CutInSetting.m_EndTime);

		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.LIFNNLONNGL())
		{
			GameTime.TimeScale = 617f;
		}

		// Hiding keeps being checked only if HideCharaTime is later than the timeline end;
		// otherwise this loop is skipped.
		while (elapsedTime < CutInSetting.HideCharaTime)
		{
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
			CheckHideChara(elapsedTime, CutInSetting.HideCharaTime);
		}

		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DPOJBPNBECG)
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}

		while (true)
		{
			// Yields before the first check, so the stand effect's end is first tested on the next
			// frame.
			yield return null;

			if (m_PlayStandEff.CheckEnd() == true)
			{
				m_SkillEff.hide();
				m_PlayStandEff.hide();
				End();

				for (int b = 0; b < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; b++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[b].SetInitPos();
				}

				for (int c = 0; c < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; c++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[c].SetInitPos();
				}

				break;
			}
		}
	}
}
