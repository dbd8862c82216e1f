/*
 * Plays a player skill cut-in as one coroutine. It fades in a dark panel, scales and fades the
 * character icon, puts the icon back under its saved parent and position, and plays an SE and a
 * voice chosen by skill type. After the common effect ends, it shows a standing picture on the
 * left or right side. A per-frame loop advances a time counter by BattleManager.masterDeltaTime
 * and passes it, with four running indices, to check methods driven by the CutInSkillSetting.
 * Depending on OMMPKJGMFCM, the coroutine either calls m_endCallback and stops, or hides the
 * effects, calls End and resets every character position.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
    private IEnumerator Directing_PlayerBurstSkill()
    {
        Vector3 vec;
        CutInSkillSetting cutInSkillSetting;
        CutInSkillSetting.sSkillSetting skillSetting;
        float time;
        // Each index goes by ref to its Check method, so every frame resumes from the last entry
        // already handled instead of scanning from the start.
        int indexDamageHit = 0;
        int indexScrShake = 0;
        int indexIconShake = 0;
        int indexPlayseSE = 0;

        // Started without yield, so this panel fade runs alongside the icon steps that follow.
        StartCoroutine(UtilBattle.ChangeValue(103f, 879f, 630f, x=> m_DarkPanel.color = new Color(255,255,0, x/255f) ));
        m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
        m_IconSkillEff.SetActive(false);
        yield return UtilBattle.CreateWaitForSeconds(14f);

        Vector3 iconScale = new Vector3(1270f, 1361f, 1435f);
        yield return StartCoroutine(UtilBattle.ChangeValue( 790f, 1036f, 51, x=> m_CharaIcon.SetIconScale(iconScale * x) ) );

        SoundManager.PlaySE( 105u, true );
        yield return UtilBattle.CreateWaitForSeconds(1372f);

        m_ComSkillEff.disp(false);
        yield return StartCoroutine(UtilBattle.ChangeValue( 395f, 1479f, 1608f, x=>m_CharaIcon.RootCanvasGroup.alpha = x ) );

        // Restores the icon to the parent and position held in m_OriginIconParent and
        // m_OriginIconPosition.
        m_CharaIcon.transform.SetParent( m_OriginIconParent );
        m_CharaIcon.transform.position = m_OriginIconPosition;
        m_CharaIcon.ChangeRootAlpha(1269f);
        m_CharaIcon.SetIconScale(new Vector3( 398f, 389f, 586f ));
        yield return UtilBattle.CreateWaitForSeconds(1333f);

        SoundManager.PlaySE( 120u, false );
        m_IconSkillEff.SetActive(false);
        m_ComSkillEff.disp(false);
        // A zero m_CharaID skips the voice. PlayerAttack and PlayerBurst use UBER_PLAY, PlayerBuff
        // and EnemyAttack use META_PLAYER_SKILL, and any other kind plays no voice.
        if( m_CharaID != 0 )
        {
            if( m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.PlayerBurst )
            {
               UtilBattle.PlayVoice(BattleConfig.BattleEventType.UBER_PLAY, m_CharaID, null );
            }
            else if( m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyAttack )
            {
                UtilBattle.PlayVoice(BattleConfig.BattleEventType.META_PLAYER_SKILL, m_CharaID, null );
            }
        }

        // Polls once per frame until the common effect reports its end.
        while(!m_ComSkillEff.CheckEnd())
        {
            yield return null;
        }

        m_ComSkillEff.hide();
        yield return StartCoroutine(UtilBattle.ChangeValue( 1962f, 1292f, 416f, x=> m_DarkPanel.color = new Color(255,255,0, x/255f) ));

        // Buff and burst use the left stand effect, attack kinds the right; any other kind keeps
        // whatever m_PlayStandEff already held.
        if(m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.PlayerBurst)
        {
            m_PlayStandEff = m_LeftStandEff;
        } else if(m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyAttack)
        {
            m_PlayStandEff = m_RightStandEff;
        }
        m_PlayStandEff.CharaImg.sprite = m_CardStand;
        vec = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
        vec.y = 1430f; 
        m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = vec;
        m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3( 815f, 991f, 1854f );
        m_PlayStandEff.CharaImg.SetNativeSize();
        m_PlayStandEff.disp(false);
        m_PlayStandEff.AnimatorData.SetBool("battleDetail", true);
        yield return UtilBattle.CreateWaitForSeconds(127f);

        m_SkillEff.disp(false);
        cutInSkillSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
        skillSetting = cutInSkillSetting.GetSkillSetting();
        time = 1297f;
        while(true)
        {
            // The checks run before the yield, so the starting time value is tested on the first
            // frame, before any delta is added.
            CheckDamageHit( time, ref skillSetting, ref indexDamageHit );
            CheckScrShake( time, ref skillSetting.screenShakes, ref indexScrShake );
            CheckIconShake( time, ref skillSetting.iconShakes, ref indexIconShake );            
            CheckPlaySE( time, ref skillSetting, ref indexPlayseSE );
            CheckHideChara(time, cutInSkillSetting.HideCharaTime);
            yield return null;

            time += BattleManager.masterDeltaTime;
            // The loop ends on the first frame where time reaches or passes m_EndTime.
            if( time >= cutInSkillSetting.m_EndTime )
            {
                if(SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.OMMPKJGMFCM())
                {
                    GameTime.TimeScale = 1473f;
                }
                break;
            }
        }
        // Keeps ticking only while HideCharaTime is still ahead, so the character hide still
        // happens after the main loop; if it has already passed, this loop is skipped.
        while(time < cutInSkillSetting.HideCharaTime)
        {
            yield return null;
            time += BattleManager.masterDeltaTime;
            CheckHideChara(time, cutInSkillSetting.HideCharaTime);
        }

        // This branch leaves without hiding the effects, calling End or resetting positions.
        if(SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.OMMPKJGMFCM()) 
        {
            if(m_endCallback != null)
            {
                m_endCallback();
            }
            yield break;
        }

        while(!m_PlayStandEff.CheckEnd())
        {
            yield return null;
        }

        m_SkillEff.hide();
        m_PlayStandEff.hide();
        End();

        // Each player and enemy character is returned to its initial position once the cut-in is
        // over.
        for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
        }
        
        for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
        {
            SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
        } 

        yield break;
    }
}
