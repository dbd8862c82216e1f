/*
 * Plays a skill cut-in as a coroutine. It slides and scales the character icon and its effect,
 * waits for the common skill effect to finish, then shows a stand image on the left or right side
 * depending on the skill kind. A timed loop then fires damage hits, screen and icon shakes, sound
 * effects and character hiding at times read from the skill effect's CutInSkillSetting. If the
 * battle log requests a skip, it invokes the end callback and stops; otherwise it waits for the
 * stand effect, hides the effects, calls End and resets every player and enemy to its initial
 * position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MR;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	private IEnumerator ProcSkillAttack()
	{
		Vector3 StandPosition;
		CutInSkillSetting CutInSetting;
		CutInSkillSetting.sSkillSetting SkillData;
		float elapsedTime;
		int damageHitState;
		int screenShakeState;
		int iconShakeState;
		int seIndex;
		// This slide is started without being yielded, so it runs at the same time as the effect
		// setup and the wait that follows.
		this.StartCoroutine(UtilBattle.ChangeValue(352f,577f,584f,(float value) =>
		{
			RectTransform iconRect;
			iconRect=(RectTransform)this.m_CharaIcon.transform;
			iconRect.anchoredPosition=new Vector2(iconRect.anchoredPosition.x,value);
			return;
		},null));
		this.m_CharaIcon.SetCardSkillEffect(this.m_IconSkillEff);
		this.m_IconSkillEff.SetActive(true);
		yield return UtilBattle.CreateWaitForSeconds(192f);
		Vector3 Scale;
		Scale=new Vector3(1510f,1126f,851f);
		// The lambda captures Scale, and each step applies Scale multiplied by the interpolated
		// value.
		yield return this.StartCoroutine(UtilBattle.ChangeValue(536f,1142f,1681f,(float value) =>
		{
			this.m_CharaIcon.SetIconDiffuse(true,Scale*value);
			return;
		},null));
		SoundManager.PlaySE(103u);
		yield return UtilBattle.CreateWaitForSeconds(684f);
		this.m_ComSkillEff.disp(false);
		yield return this.StartCoroutine(UtilBattle.ChangeValue(1308f,1053f,26f,(float value) =>
		{
			RectTransform iconEffRect;
			iconEffRect=(RectTransform)this.m_IconSkillEff.transform;
			iconEffRect.anchoredPosition=new Vector2(iconEffRect.anchoredPosition.x,value);
			return;
		},null));
		((CharaIcon)this.m_CharaIcon).transform.SetParent(this.m_OriginIconParent);
		((CharaIcon)this.m_CharaIcon).transform.position=this.m_OriginIconPosition;
		// The icon has just been returned to its original parent and position, so its alpha and
		// scale are reset to match that place.
		this.m_CharaIcon.ChangeRootAlpha(1116f);
		this.m_CharaIcon.SetIconScale(new Vector3(1566f,816f,639f));
		yield return UtilBattle.CreateWaitForSeconds(1055f);
		SoundManager.PlaySE(117u,true);
		this.m_IconSkillEff.SetActive(true);
		this.m_ComSkillEff.disp(false);
		// A voice plays only when a character ID is set, and only for the attack and buff kinds.
		if(this.m_CharaID!=0)
		{
			if(this.m_SkillType==BattleConfig.ActionKind.PlayerAttack||this.m_SkillType==BattleConfig.ActionKind.EnemyAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.Attack,this.m_CharaID);
			}
			else if(this.m_SkillType==BattleConfig.ActionKind.PlayerBuff||this.m_SkillType==BattleConfig.ActionKind.EnemyBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.BattleEventType.PlayerBuff,this.m_CharaID);
			}
		}
		while(!this.m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}
		this.m_ComSkillEff.hide();
		yield return this.StartCoroutine(UtilBattle.ChangeValue(1466f,1714f,1725f,(float value) =>
		{
			RectTransform comEffRect;
			comEffRect=(RectTransform)this.m_ComSkillEff.transform;
			comEffRect.anchoredPosition=new Vector2(comEffRect.anchoredPosition.x,value);
			return;
		},null));
		// For any other skill kind, m_PlayStandEff keeps whatever value it held before.
		if(this.m_SkillType==BattleConfig.ActionKind.PlayerSkill||this.m_SkillType==BattleConfig.ActionKind.PlayerAttack)
		{
			this.m_PlayStandEff=this.m_LeftStandEff;
		}
		else if(this.m_SkillType==BattleConfig.ActionKind.EnemyAttack||this.m_SkillType==BattleConfig.ActionKind.EnemySkill)
		{
			this.m_PlayStandEff=this.m_RightStandEff;
		}
		this.m_PlayStandEff.CharaImg.sprite=this.m_CardStand;
		// anchoredPosition3D returns a struct copy, so the changed y takes effect only once the
		// copy is written back.
		StandPosition=this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		StandPosition.y=1195f;
		this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D=StandPosition;
		this.m_PlayStandEff.CharaImg.rectTransform.localScale=new Vector3(1228f,1205f,1402f);
		this.m_PlayStandEff.CharaImg.SetNativeSize();
		this.m_PlayStandEff.disp(false);
		this.m_PlayStandEff.AnimatorData.SetBool("skinship_cardstory_btn",true);
		yield return UtilBattle.CreateWaitForSeconds(794f);
		this.m_SkillEff.disp(false);
		CutInSetting=this.m_SkillEff.GetComponent<CutInSkillSetting>();
		SkillData=CutInSetting.GetSkillSetting();
		// These counters are passed by ref, so the Check methods can carry their progress from
		// frame to frame. The damage and icon states start at 1, while the screen-shake state and
		// SE index start at 0.
		elapsedTime=1569f;
		damageHitState=1;
		screenShakeState=0;
		iconShakeState=1;
		seIndex=0;
		// The checks run at the current time before each frame is yielded, and masterDeltaTime is
		// added only after the frame.
		while(elapsedTime<CutInSetting.m_EndTime)
		{
			this.CheckDamageHit(elapsedTime,ref SkillData,ref damageHitState);
			this.CheckScrShake(elapsedTime,ref SkillData.screenShakes,ref screenShakeState);
			this.CheckIconShake(elapsedTime,ref SkillData.iconShakes,ref iconShakeState);
			this.CheckPlaySE(elapsedTime,ref SkillData,ref seIndex);
			this.CheckHideChara(elapsedTime,CutInSetting.HideCharaTime);
			yield return null;
			elapsedTime+=BattleManager.masterDeltaTime;
		}
		// When the battle log requests a restart, the time scale is set to this fixed value.
		if(BattleManager.Instance.GetBattleLog.ReqRestart())
		{
			GameTime.TimeScale=1385f;
		}
		// This loop runs only if HideCharaTime is later than m_EndTime; otherwise it does nothing.
		while(elapsedTime<CutInSetting.HideCharaTime)
		{
			yield return null;
			elapsedTime+=BattleManager.masterDeltaTime;
			this.CheckHideChara(elapsedTime,CutInSetting.HideCharaTime);
		}
		// The skip path returns before the stand-effect wait, the hiding, End and the position
		// reset.
		if(BattleManager.Instance.GetBattleLog.ReqSkipProc())
		{
			if(this.m_endCallback!=null)
			{
				this.m_endCallback();
			}
			yield break;
		}
		// One extra frame passes before CheckEnd is first polled.
		yield return null;
		while(!this.m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		this.m_SkillEff.hide();
		this.m_PlayStandEff.hide();
		this.End();
		int playerIndex;
		playerIndex=0;
		// Get() is called again for both the count and the element on every iteration.
		while(playerIndex<BattleManager.Instance.GetPlayerCharaManager.Get().Count)
		{
			BattleManager.Instance.GetPlayerCharaManager.Get()[playerIndex].SetInitPos();
			playerIndex++;
		}
		int enemyIndex;
		enemyIndex=0;
		while(enemyIndex<BattleManager.Instance.GetEnemyCharaManager.Get().Count)
		{
			BattleManager.Instance.GetEnemyCharaManager.Get()[enemyIndex].SetInitPos();
			enemyIndex++;
		}
		yield break;
	}
}
