/*
 * Plays a skill cut-in over a battle. It dims the screen, spotlights the acting character's icon
 * and shows the card art and skill name. It then plays a standing-art effect on the left or right
 * while a skill effect runs on a timer that applies split damage, screen and icon shakes, and
 * sound cues. FirstInitialize creates the reusable effect instances, then Initialize fills
 * per-skill state from a hashtable before TimeLine runs. The icon's original parent and position
 * are saved in Initialize and restored both midway through the timeline and in Hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//モンスターのスキル。プレイヤーにスキル
public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	#region SerializeFields

	/// <summary>
	/// Its alpha starts at zero in Initialize and is faded in, then back out, by BossSkillTimeLine.
	/// </summary>
	[SerializeField] private CanvasGroup m_BlackBG;
	/// <summary>
	/// The character icon is moved under this holder for the cut-in, and put back under its saved
	/// parent during the timeline and in Hide.
	/// </summary>
	[SerializeField] private Transform m_CharaIconParent;
	[Header("スキルの共通カットイン")]
	[SerializeField] private GameObject m_IconSkillEffPref; //カットインするスキルアイコンのエフェクト
	[SerializeField] private CutInChild m_CutInComSkillPref; //汎用のスキルカットイン

	#endregion

	#region PrivateFields

	/// <summary>
	/// Shared by the common skill cut-in and by the stand effect chosen later in the timeline.
	/// </summary>
	private Sprite m_CardStand; //カードの表面

	/// <summary>
	/// A null entry is skipped when damage is applied. m_DamageList and m_Target_states are read
	/// with the same index, so they need at least as many entries as this list.
	/// </summary>
	private List<BattleChara> m_Targets;

	private BattleChara m_CharaIcon; //スキルを管理するキャラのアイコン
	private Vector3 m_OriginIconPosition; //キャラアイコンの戻す先のポジション
	private Transform m_OriginIconParent; //キャラアイコンの戻す先の親

	private GameObject m_IconSkillEff; //カットインするスキルアイコンのエフェクト
	private CutInChild m_ComSkillEff; //汎用のスキルカットイン

	private BattleConfig.ActionKind m_SkillType;

	/// <summary>
	/// Only element [0] of each target's list is read, and it is divided across the skill's hit
	/// times.
	/// </summary>
	private List<long>[] m_DamageList;
	private uint[] m_Target_states;

	#endregion

	#region ProtectedVariables

	/// <summary>
	/// Zero means no voice is played; it is set only when the hashtable has a "charaID" entry.
	/// </summary>
	protected uint m_CharaID;

	#endregion

	#region StandEffect

	[SerializeField]
	private CutInChild m_LeftStandEffPref;
	private CutInChild m_LeftStandEff;

	[SerializeField]
	private CutInChild m_RightStandEffPref;
	private CutInChild m_RightStandEff;

	#endregion

	#region original field

	//使っている方を取得
	private CutInChild m_SkillEff;
	/// <summary>
	/// Set to the left or right stand effect from the skill kind during the timeline; Hide hides it
	/// when non-null.
	/// </summary>
	private CutInChild m_PlayStandEff;

	//TEST用スキル演出
	[Header("TEST")]
	private CutInChild m_SkillAttackEff;
	private CutInChild m_SkillBuffEff;

    #endregion

    /// <summary>
    /// The icon effect and the common cut-in are instantiated on every call, while each stand
    /// effect is created only while its field is still null, so a repeated call keeps the existing
    /// ones.
    /// </summary>
    public override void FirstInitialize()
    {
	    base.FirstInitialize();

		m_CharaID = 0;

		m_IconSkillEff = Instantiate( m_IconSkillEffPref ) as GameObject;
        GameHelper.AttachAndReset( gameObject , m_IconSkillEff );
        m_IconSkillEff.SetActive(false);

        
        m_ComSkillEff = Instantiate(m_CutInComSkillPref) as CutInChild;
        UtilBattle.AttachObject(m_ComSkillEff.gameObject, this.transform);

		if (m_LeftStandEff == null)
        {
            m_LeftStandEff = Instantiate(m_LeftStandEffPref) as CutInChild;
            GameHelper.AttachAndReset( this.transform , m_LeftStandEff.transform );
            m_LeftStandEff.hide();
        }
        if (m_RightStandEff == null)
        {
            m_RightStandEff = Instantiate(m_RightStandEffPref) as CutInChild;
            GameHelper.AttachAndReset( this.transform , m_RightStandEff.transform );
            m_RightStandEff.hide();
		}
    }

	/// <summary>
	/// "cardstand", "charaIcon", "targets", "skillName", "damageList" and "target_states" are read
	/// without a key check. "skillType" is unboxed to the enum, so it must be present. "skillEff"
	/// and "charaID" are optional, and "charaID" must be boxed as a uint for the cast to succeed.
	/// </summary>
	public override void Initialize(System.Collections.Hashtable hash,System.Action endCallback=null)
    {
		base.Initialize(endCallback);

        m_CardStand = (Sprite)hash["cardstand"]; //カードの表面
        m_CharaIcon = (BattleChara)hash["charaIcon"];// バトルチャラを渡してそこからアイコンを表示
        m_Targets = (List<BattleChara>)hash["targets"];
        m_SkillType = (BattleConfig.ActionKind)hash["skillType"];

        // Without this key, m_SkillEff keeps the value it held before this call.
        if (hash.ContainsKey("skillEff"))
        {
            m_SkillEff = (CutInChild)hash["skillEff"];
            GameHelper.AttachAndReset( gameObject , m_SkillEff.gameObject );
        }

        string skillName = (string)hash["skillName"];
        m_DamageList = (List<long>[])hash["damageList"];
        m_Target_states = (uint[])hash["target_states"];

        // Reset first so a skill with no "charaID" entry does not reuse the previous character's
        // voice.
        m_CharaID = 0;
		if (hash.ContainsKey("charaID"))
        {
            m_CharaID = (uint)hash["charaID"];
        }

        //黒い背景を透明に
		m_BlackBG.alpha = 0.0f;

        //カードの表面画像設定
        SpriteExtensions.SetSprite(m_ComSkillEff.CharaImg, m_CardStand, true);
        // Only the vertical anchor and the scale are reset, so the timeline's scaling starts from
        // the sprite's native size.
        Vector3 anchor = m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D;
        anchor.y = 0f;
        m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D = anchor;
        m_ComSkillEff.CharaImg.rectTransform.localScale = new Vector3(1f, 1f, 1f);
        m_ComSkillEff.CharaImg.SetNativeSize();

        //キャラアイコンの戻す先のポジション
        m_OriginIconPosition = m_CharaIcon.transform.position;
        //キャラアイコンの戻す先の親
        m_OriginIconParent = m_CharaIcon.transform.parent;

        //キャラアイコンを親付け
        m_CharaIcon.transform.SetParent( m_CharaIconParent );

        
        m_ComSkillEff.Message = skillName;

        // When a TestBattle singleton exists, the skill effect from the hashtable is replaced by
        // an instance of the test prefab. That instance is created once and reused on later calls.
        if (SingletonMonoBehaviour<TestBattle>.HasInstance)
        {
            if (m_SkillAttackEff == null)
            {
                m_SkillAttackEff = Instantiate(SingletonMonoBehaviour<TestBattle>.Instance.m_SkillEffPref);
            }
            m_SkillEff = m_SkillAttackEff;

            GameHelper.AttachAndReset( gameObject , m_SkillEff.gameObject );
            m_SkillEff.hide();
        }
	}

	//gameObjectを表示
	public override void Show()
	{
		base.Show();

		m_ComSkillEff.hide();
	}

	/// <summary>
	/// The icon is restored only when this object is active and enabled and an icon is set. The
	/// reference is cleared either way, so a second Hide leaves the icon alone.
	/// </summary>
	public override void Hide()
    {
        if (isActiveAndEnabled && m_CharaIcon != null)
        {
            //キャラアイコンの戻す先の親
		    m_CharaIcon.transform.SetParent( m_OriginIconParent );
		    //キャラアイコンの戻す先のポジション
            m_CharaIcon.transform.position = m_OriginIconPosition;

            m_CharaIcon.ChangeRootAlpha( 1f );
            m_CharaIcon.SetIconScale( new Vector3( 1f , 1f , 1f ) );

            m_IconSkillEff.SetActive(false);
        }

        m_CharaIcon = null;

        if (m_SkillEff != null)
        {
            m_SkillEff.hide();
        }
        if (m_PlayStandEff != null)
        {
            m_PlayStandEff.hide();
		}

		base.Hide();
    }

    protected override IEnumerator TimeLine()
    {
        // Every skill kind runs the same sequence.
        return BossSkillTimeLine();
    }

    /// <summary>
    /// Runs the whole cut-in as one coroutine. The skill-effect phase counts its own time with
    /// BattleManager.masterDeltaTime, and that count is compared against the effect's end and hide
    /// times.
    /// </summary>
    private IEnumerator BossSkillTimeLine()
    {
        //黒い背景のアルファを変化させる
        StartCoroutine(UtilBattle.ChangeValue( 384f , 1967f , 856f , (value) => m_BlackBG.alpha = value));

        // The background fade above was started without a yield, so it runs alongside the icon
        // effect set up here.
        m_CharaIcon.SetCardSkillEffect( m_IconSkillEff );

        m_IconSkillEff.SetActive(true);

        yield return UtilBattle.CreateWaitForSeconds(1.401f);

        Vector3 movePos = new Vector3(1.783f , 0.262f , 0.0f);
        // Scale and color alpha are driven by the same value, and the fixed position is reapplied
        // on every step.
        yield return StartCoroutine(UtilBattle.ChangeValue( 1.212f , 1.528f , 1.793f , (value) => {
            m_ComSkillEff.CharaImg.rectTransform.localScale = new Vector3(value , value , value);
            m_ComSkillEff.CharaImg.rectTransform.position = movePos;
            Color tmpColor = m_ComSkillEff.CharaImg.color;
            tmpColor = new Color( tmpColor.r , tmpColor.g , tmpColor.b , value);
            m_ComSkillEff.CharaImg.color = tmpColor;
        } ) );

        SoundManager.PlaySE( SoundID.BATTLE.BTL_SE_CL_1018 , true);

        //スキル名の表示待ち
        yield return UtilBattle.CreateWaitForSeconds(0.366f);

        //画面上に出てくるキャラの前のアイコンを小さく表示させる
        m_ComSkillEff.disp(true);
        // This shrink finishes before the icon goes back to its saved parent and position below.
        yield return StartCoroutine(UtilBattle.ChangeValue( 1.352f , 0.666f , 1.665f, (value) => m_CharaIcon.SetIconScale(new Vector3(value, value, value))));

        m_CharaIcon.transform.SetParent( m_OriginIconParent );
        m_CharaIcon.transform.position = m_OriginIconPosition;

        // The icon is left partly transparent and rescaled after its return; Hide sets alpha and
        // scale back to 1.
        m_CharaIcon.ChangeRootAlpha( 0.8482296f );
        m_CharaIcon.SetIconScale(new Vector3(1.226129f, 0.5585289f, 1.714726f));

        yield return UtilBattle.CreateWaitForSeconds(0.201f);

		SoundManager.PlaySE( SoundID.BATTLE.BTL_SE_CL_1005 , false);

		m_IconSkillEff.SetActive(false);
        m_ComSkillEff.disp(true);


        // A zero ID skips the voice. EnemyAttack and PlayerBuff use the SkillBuff voice,
        // PlayerAttack and EnemyBuff use the SkillAtk voice, and other kinds play none.
        if (m_CharaID != 0)
        {
            if (m_SkillType == BattleConfig.ActionKind.EnemyAttack || m_SkillType == BattleConfig.ActionKind.PlayerBuff) {

                UtilBattle.PlayVoice( BattleConfig.BattleEventType.SkillBuff , m_CharaID );

            } else if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyBuff) {

                UtilBattle.PlayVoice( BattleConfig.BattleEventType.SkillAtk , m_CharaID );

            }

        }

        // One frame passes before CheckEnd is first polled.
        yield return null;

        //スキル名が消えるのを待つ
        while (!m_ComSkillEff.CheckEnd())
        {
            yield return null;
        }
        m_ComSkillEff.hide();

		//黒い背景のアルファを変化させる
        yield return StartCoroutine(UtilBattle.ChangeValue( 1.968f , 1.637f , 1.974f , (value) => m_BlackBG.alpha = value));

        // The same pairing picks the side: PlayerAttack or EnemyBuff plays the left stand effect,
        // and PlayerBuff or EnemyAttack plays the right one. Other kinds leave m_PlayStandEff
        // unchanged.
        if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyBuff)
        {
            m_PlayStandEff = m_LeftStandEff;
        }
        else if (m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyAttack)
        {
			m_PlayStandEff = m_RightStandEff;
        }

        // The stand effect shows the same card sprite as the common cut-in.
        m_PlayStandEff.CharaImg.sprite = m_CardStand;
        Vector3 anchor = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
        anchor.y = 57f;
        m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = anchor;
        m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(0.779f, 0.861f, 1.623f);
        m_PlayStandEff.CharaImg.SetNativeSize();

        m_PlayStandEff.disp(false);

        m_PlayStandEff.AnimatorData.SetBool("message", false);

        yield return UtilBattle.CreateWaitForSeconds(0.22f);


        //スキルによるダメージ
        m_SkillEff.disp(false);

		// The effect's CutInSkillSetting supplies the hit, shake and sound timelines, while the
		// component itself gives the end and hide times used below.
		CutInSkillSetting mc_SkillEff = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting cutInSkillSetting = mc_SkillEff.GetSkillSetting();


        float nowtime = 0f;
        // The hit and sound counters start at 1, so entry 0 of damageHitTimes and seList is never
        // acted on; both shake counters start at 0.
        int nowHitCount = 1;
        int nowScrShakeCount = 0;
        int nowIconShakeCount = 0;
        int nowPlaySECount = 1;
        // Each check fires at most one entry per frame, so several entries due in the same frame
        // fire on consecutive frames.
        while (true)
        {
            CheckDamageHit(nowtime, ref cutInSkillSetting, ref nowHitCount);
            CheckScrShake(nowtime,ref cutInSkillSetting.screenShakes, ref nowScrShakeCount);
            CheckIconShake(nowtime, ref cutInSkillSetting.iconShakes, ref nowIconShakeCount);
            CheckPlaySE(nowtime, ref cutInSkillSetting, ref nowPlaySECount);
            CheckHideChara(nowtime, mc_SkillEff.HideCharaTime );

            yield return null;
            // Time advances after the yield, so the first round of checks runs at time 0.
            nowtime += BattleManager.masterDeltaTime;

            //スキルのアニメーションが終わったらループ終了
            if (nowtime >= mc_SkillEff.m_EndTime)
            {
                //スキル最後のダメージ後停止
                if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsActive)
                {
                    // On the last attack of the battle, the time scale changes once the skill
                    // effect's end time is reached.
                    GameTime.TimeScale = 0.792f;
                }

                break;
            }
        }

        // This loop keeps the hide check running until HideCharaTime. On the last attack, it
        // invokes the end callback and leaves early, without hiding the effects, calling End or
        // resetting positions.
        while (true)
        {
			if (nowtime >= mc_SkillEff.HideCharaTime) {

                if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsActive)
                {
                    if (m_endCallback != null)
                    {
                        m_endCallback.Invoke();
                    }

                    yield break;
                }

                break;
            }

            // Between frames only the hide check runs; damage, shakes and sounds stop once
            // m_EndTime has been reached.
            yield return null;

            nowtime += BattleManager.masterDeltaTime;
            CheckHideChara(nowtime, mc_SkillEff.HideCharaTime);
        }

        while (true)
        {
            yield return null;

            // Waits until the stand effect reports it has finished. It then hides both effects,
            // ends the cut-in and resets every player and enemy character to its initial position.
            if (m_PlayStandEff.CheckEnd())
            {
                m_SkillEff.hide();
                m_PlayStandEff.hide();

                End();

                //全てのユーザーキャラのInitPosition
                for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
                {
                    SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
                }
                //全ての敵キャラのInitPosition
                for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; i++)
                {
                    SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
                }

                break;
            }
        }

        yield break;
    }

    /// <summary>
    /// Applies one hit to every non-null target once the next time in damageHitTimes is reached.
    /// Each hit deals the target's damage integer-divided by the number of hit times; for example,
    /// 1000 with three hit times gives 333 per hit.
    /// </summary>
    private void CheckDamageHit(float nowtime, ref CutInSkillSetting.sSkillSetting setting, ref int nowHitCount)
    {
        if (setting.damageHitTimes.Length > nowHitCount && nowtime >= setting.damageHitTimes[nowHitCount])
        {
            for (int i = 0; i < m_Targets.Count; i++)
            {
                if (m_Targets[i] == null) {continue;}
                m_Targets[i].DirectingDamage(m_DamageList[i][0] / setting.damageHitTimes.Length, m_Target_states[i], true, () => { });
            }
            nowHitCount += 1;
        }
    }

    /// <summary>
    /// Starts the next screen shake on the shared root object once its start time is reached. The
    /// shake lasts endTime minus startTime; for example, a shake from 0.5 to 0.8 runs for 0.3.
    /// </summary>
    private void CheckScrShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowScrShakeCount)
    {
        if (screenShakes.Length > nowScrShakeCount && nowtime >= screenShakes[nowScrShakeCount].startTime)
        {
            var effectTime = screenShakes[nowScrShakeCount].endTime - screenShakes[nowScrShakeCount].startTime;
            SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.InitEffectShake(screenShakes[nowScrShakeCount].m_Cycle, screenShakes[nowScrShakeCount].m_Magnitude);
            SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.ShakeForEffect(effectTime);

            nowScrShakeCount += 1;
        }
    }

    /// <summary>
    /// Works like CheckScrShake but is given iconShakes and shakes one side only: the player root
    /// for PlayerBuff or EnemyAttack, the enemy root for PlayerAttack or EnemyBuff.
    /// </summary>
    private void CheckIconShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowIconShakeCount)
    {
        if (screenShakes.Length > nowIconShakeCount && nowtime >= screenShakes[nowIconShakeCount].startTime)
        {
            var effectTime = screenShakes[nowIconShakeCount].endTime - screenShakes[nowIconShakeCount].startTime;
            BattleMoveEffect actobj = null;
            if (m_SkillType == BattleConfig.ActionKind.PlayerBuff || m_SkillType == BattleConfig.ActionKind.EnemyAttack)
            {
                actobj = SingletonMonoBehaviour<BattleManager>.Instance.PlayerRootActionObj;
            }
            else if (m_SkillType == BattleConfig.ActionKind.PlayerAttack || m_SkillType == BattleConfig.ActionKind.EnemyBuff)
            {
                actobj = SingletonMonoBehaviour<BattleManager>.Instance.EnemyRootActionObj;
            }
            actobj.InitEffectShake( screenShakes[nowIconShakeCount].m_Cycle , screenShakes[nowIconShakeCount].m_Magnitude );
            actobj.ShakeForEffect( effectTime);

            nowIconShakeCount += 1;
        }
    }

    /// <summary>
    /// Handles the next sound entry once it is due. OneShot plays without looping, Loop plays
    /// looped, and Stop stops that sound's group; any other type only advances the counter.
    /// </summary>
    private void CheckPlaySE(float nowtime, ref CutInSkillSetting.sSkillSetting setting , ref int nowPlaySECount)
    {
        if (setting.seList.Length > nowPlaySECount && nowtime >= setting.seList[nowPlaySECount].startTime)
        {
            switch( setting.seList[nowPlaySECount].seType )
            {
            case CutInSkillSetting.SePlayType.OneShot :
                SoundManager.PlaySE( setting.seList[nowPlaySECount].seNo , false);
                break;
            case CutInSkillSetting.SePlayType.Loop :
                SoundManager.PlaySE( setting.seList[nowPlaySECount].seNo , true );
                break;
            case CutInSkillSetting.SePlayType.Stop :
                SoundManager.StopSEGroup(setting.seList[nowPlaySECount].seNo , false);
                break;
            default:
                break;
            }

            nowPlaySECount += 1;
        }
    }

    /// <summary>
    /// Sets the stand effect's "end" animator flag once hideTime is reached. While the battle log
    /// is active the flag is never set here. The GetBool check stops the flag from being set again
    /// on every frame.
    /// </summary>
    private void CheckHideChara(float nowtime , float hideTime )
    {
        if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsActive )
        {
            return;
        }
        if (nowtime >= hideTime && !m_PlayStandEff.AnimatorData.GetBool("end"))
        {
            m_PlayStandEff.AnimatorData.SetBool("end", true);
        }
    }
}
