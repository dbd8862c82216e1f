/*
 * These coroutines play a player skill cut-in. PlayCutIn and PlayCutInShort run a fixed, timed
 * sequence: they fade the black background, scale and fade the character icon, play sounds and the
 * common skill effect, then choose the left or right stand effect by skill kind and wait for it to
 * finish. PlaySkillEffect steps through the CutInSkillSetting timeline each frame using
 * BattleManager.masterDeltaTime, firing damage hits, screen and icon shakes, sounds and character
 * hiding. It then waits on m_PlayStandEff, a field it never assigns itself. The paths that run to
 * completion hide the effects, call End and put characters back with SetInitPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// プレイヤーオートスキルカットイン
public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	/// <summary>
	/// Runs in frame steps: the timeline phase up to m_EndTime, then a hiding phase up to
	/// HideCharaTime, then a wait for the stand animation.
	/// </summary>
	IEnumerator PlaySkillEffect()
	{
		this.m_SkillEff.disp(true);
		CutInSkillSetting cutInSetting = this.m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting skillData = cutInSetting.GetSkillSetting();
		float elapsedTime = 0;
		// These cursors are passed by ref to the Check methods, so each one's progress through its
		// timeline carries over between frames.
		int damageHitState = 0;
		int screenShakeState = 0;
		int iconShakeState = 0;
		int seIndex = 0;
		// ## checkHide ##
		yield return null;
		// ------

		for (elapsedTime = 0; elapsedTime < cutInSetting.m_EndTime; elapsedTime += BattleManager.masterDeltaTime)
		{
			// Every check gets the same elapsed time for this frame, so hits, shakes, sounds and
			// hiding stay on one clock.
			this.CheckDamageHit(elapsedTime, ref skillData, ref damageHitState);
			this.CheckScrShake(elapsedTime, ref skillData.screenShakes, ref screenShakeState);
			this.CheckIconShake(elapsedTime, ref skillData.iconShakes, ref iconShakeState);
			this.CheckPlaySE(elapsedTime, ref skillData, ref seIndex);
			this.CheckHideChara(elapsedTime, cutInSetting.HideCharaTime);

			// ## checkHide ##
			yield return null;
			// ------
		}
		// When GetBattleLog.OMMPKJGMFCM() is true, game time slows to 0.3 for the rest of the
		// sequence.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.OMMPKJGMFCM() == true)
			GameTime.TimeScale = 0.3f;

		// The body runs at least once even if time is already past HideCharaTime. For example,
		// with m_EndTime 2.0 and HideCharaTime 1.5, it checks once, yields one frame and exits.
		while (true)
		{
			this.CheckHideChara(elapsedTime, cutInSetting.HideCharaTime);
			elapsedTime += BattleManager.masterDeltaTime;

			// ## checkHide ##
			yield return null;
			// ------

			if (elapsedTime >= cutInSetting.HideCharaTime)
				break;
		}

		// ## checkHide ##
		yield return null;
		// ------
		
		if(SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.OMMPKJGMFCM())
		{
			// This early exit skips hiding the effects, End and the position reset that the normal
			// path does below.
			if (this.m_endCallback != null)
				this.m_endCallback();
			yield break;
		}

		// Polls once per frame, so a stand effect that never reports its end keeps the coroutine
		// alive.
		while (true)
		{
			if (this.m_PlayStandEff.CheckEnd())	// アニメが終了するまで待つ
				break;

			// ## checkHide ##
			yield return null;
			// ------
		}

		// ## checkHide ##
		yield return null;
		// ------

		this.m_SkillEff.hide();
		this.m_PlayStandEff.hide();
		this.End();

		// 初期設定に戻す
		for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
		{
			// Both player and enemy characters go back to their initial positions after the skill.
			SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
		}
	}

	/// <summary>
	/// A shorter form of PlayCutIn: it has no flash sound, no voice and no second icon scale, and
	/// it resets only player positions.
	/// </summary>
	IEnumerator PlayCutInShort()
	{
		Vector3 scale = Vector3.one;
		StartCoroutine(UtilBattle.ChangeValue(726, 212, 1205, (float value) => this.SetBlackBgAlpha(value), null));
		this.m_CharaIcon.SetCardSkillEffect(this.m_IconSkillEff);
		this.m_IconSkillEff.SetActive(false);


		yield return UtilBattle.CreateWaitForSeconds(619);
		// The lambda captures scale, so every animated value is multiplied by this vector when it
		// is applied to the icon.
		scale = new Vector3(1024, 1072, 0);
		StartCoroutine(UtilBattle.ChangeValue(1080, 300, 1060, (float value) => this.m_CharaIcon.SetIconScale(scale * value), null));

		yield return UtilBattle.CreateWaitForSeconds(1421);

		SoundManager.PlaySE(15, false);

		yield return UtilBattle.CreateWaitForSeconds(1344);

		this.m_ComSkillEff.disp(true);

		// The icon's alpha fades while the common skill effect plays.
		StartCoroutine(UtilBattle.ChangeValue(1080, 300, 933, (float value) => this.m_CharaIcon.ChangeRootAlpha(value), null));

		// Waits frame by frame for the common effect, then hides it and starts a second background
		// fade.
		while (true)
		{
			if (this.m_ComSkillEff.CheckEnd() == true)
			{
				this.m_ComSkillEff.hide();

				StartCoroutine(UtilBattle.ChangeValue(947, 198, 410, (float value) => this.SetBlackBgAlpha(value), null));
				break;
			}

			yield return null;
		}

		// 課金は右、それ以外は左
		if (this.m_SkillType == BattleConfig.ActionKind.Equip || this.m_SkillType == BattleConfig.ActionKind.EnemyDebuff)
		{
			// Skill kinds outside these two branches leave m_PlayStandEff as it was before this
			// call.
			this.m_PlayStandEff = this.m_LeftStandEff;
		}
		else if (this.m_SkillType == BattleConfig.ActionKind.PlayerBuff || this.m_SkillType == BattleConfig.ActionKind.Skill)
		{
			this.m_PlayStandEff = this.m_RightStandEff;
		}

		// for スタンド
		this.m_PlayStandEff.CharaImg.sprite = this.m_CardStand;
		Vector3 standPosition = this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		standPosition.y = 228;
		this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPosition;
		this.m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1800, 1200, 0);
		// Setting the sprite first lets SetNativeSize size the rect to the new stand image. The
		// scale set above stays applied on top of that size.
		this.m_PlayStandEff.CharaImg.SetNativeSize();
		this.m_PlayStandEff.disp(false);
		this.m_PlayStandEff.AnimatorData.SetBool("favorite_chara_id", false);

		// Gives the stand effect time to start before its end is polled.
		yield return UtilBattle.CreateWaitForSeconds(1012);

		while (true)
		{
			if (this.m_PlayStandEff.CheckEnd() == true)
			{
				this.m_SkillEff.hide();
				this.m_PlayStandEff.hide();
				this.End();

				// 初期設定に戻す
				for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
				}
				break;
			}

			yield return null;
		}
	}

	/// <summary>
	/// The full cut-in. It adds a second icon scale, a flash sound, the icon skill effect and an
	/// optional character voice on top of the short form.
	/// </summary>
	IEnumerator PlayCutIn()
	{
		Vector3 scale = Vector3.one;
		StartCoroutine(UtilBattle.ChangeValue(391, 723, 318, (float value) => this.SetBlackBgAlpha(value), null));
		this.m_CharaIcon.SetCardSkillEffect(this.m_IconSkillEff);
		this.m_IconSkillEff.SetActive(false);


		yield return UtilBattle.CreateWaitForSeconds(725);

		// scale is still Vector3.one here, so the icon is scaled evenly by the animated value
		// itself.
		StartCoroutine(UtilBattle.ChangeValue(337, 430, 1720, (float value) => this.m_CharaIcon.SetIconScale(scale * value), null));

		yield return UtilBattle.CreateWaitForSeconds(1520);

		SoundManager.PlaySE((uint)BattleConfig.SeType.SkillCutInStart, false);

		yield return UtilBattle.CreateWaitForSeconds(1320);

		this.m_ComSkillEff.disp(true);

		StartCoroutine(UtilBattle.ChangeValue(83, 1237, 12, (float value) => this.m_CharaIcon.ChangeRootAlpha(value), null));

		yield return UtilBattle.CreateWaitForSeconds(1618);

		scale = new Vector3(302, 1077, 1709);
		StartCoroutine(UtilBattle.ChangeValue(302, 1077, 1709, (float value) => this.m_CharaIcon.SetIconScale(scale * value), null));

		yield return UtilBattle.CreateWaitForSeconds(1632);

		// The flash sound is the only sound here started with the second argument set to true.
		SoundManager.PlaySE((uint)BattleConfig.SeType.SkillCutInFlash, true);
		this.m_IconSkillEff.SetActive(true);
		this.m_ComSkillEff.disp(true);

		// 課金スキル or 装備スキルの場合
		if(this.m_CharaID != 0)
		{
			// A voice plays only when m_CharaID is nonzero. Equip gets the equip voice, and
			// PlayerBuff gets the buff voice.
			if (this.m_SkillType == BattleConfig.ActionKind.Equip || this.m_SkillType == BattleConfig.ActionKind.Equip)
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.SkillCutInEquip, this.m_CharaID);
			else if(this.m_SkillType == BattleConfig.ActionKind.PlayerBuff || this.m_SkillType == BattleConfig.ActionKind.Equip)
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.SkillCutInBuff, this.m_CharaID);
		}

		while (true)
		{
			if (this.m_ComSkillEff.CheckEnd() == true)
			{
				this.m_ComSkillEff.hide();

				StartCoroutine(UtilBattle.ChangeValue(469, 104, 340, (float value) => this.SetBlackBgAlpha(value), null));
				break;
			}

			yield return null;
		}

		// 課金は右、それ以外は左
		if (this.m_SkillType == BattleConfig.ActionKind.PlayerDebuff || this.m_SkillType == BattleConfig.ActionKind.Equip)
		{
			this.m_PlayStandEff = this.m_LeftStandEff;
		}
		else if (this.m_SkillType == BattleConfig.ActionKind.PlayerBuff || this.m_SkillType == BattleConfig.ActionKind.PlayerBuff)
		{
			this.m_PlayStandEff = this.m_RightStandEff;
		}

		// for スタンド
		this.m_PlayStandEff.CharaImg.sprite = this.m_CardStand;
		Vector3 standPosition = this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		standPosition.y = 25f;
		this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPosition;
		this.m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1700, 1200, 0);
		this.m_PlayStandEff.CharaImg.SetNativeSize();
		this.m_PlayStandEff.disp(false);
		// Sets this Animator bool before the wait so the stand animation starts with it.
		this.m_PlayStandEff.AnimatorData.SetBool("mst_unit_skill", true);

		yield return UtilBattle.CreateWaitForSeconds(1390);

		while (true)
		{
			if (this.m_PlayStandEff.CheckEnd() == true)
			{
				this.m_SkillEff.hide();
				this.m_PlayStandEff.hide();
				this.End();

				// 初期設定に戻す
				for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
				}
				// Unlike PlayCutInShort, this also resets enemy positions.
				for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
				}
				break;
			}

			yield return null;
		}
	}
}
