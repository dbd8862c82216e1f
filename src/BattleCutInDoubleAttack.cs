/*
 * Plays a two-character joint attack cut-in through a coroutine timeline. Initialize takes the
 * character list, hit callback, target snapshot and acting side from a Hashtable, and builds the
 * two cut-in children from their prefabs the first time it runs. TimeLine then places the
 * characters in the gaze cut-in's slots and later in the attack cut-in's slots, firing one hit
 * callback per character. Characters and their effect objects are parented back under this object
 * and hidden, either by Hide or at the end of TimeLine. Entries 0 and 1 of the character list are
 * read directly, so the list needs at least two entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 2人同時攻撃カットイン
/// </summary>
public class BattleCutInDoubleAttack : BattleCutInBase
{
    /// <summary>
    /// List index of the character whose voice leads and whose hit effect, sound and callback come
    /// first; CONST_SECOND_INDEX follows it.
    /// </summary>
    private const int CONST_FIRST_INDEX = 0;
    private const int CONST_SECOND_INDEX = 1;

    /// <summary>
    /// Prefab for the gaze cut-in; its instance's CharaImgs also supply the scale used for the eye
    /// offsets.
    /// </summary>
    [HeaderAttribute("目線カットイン")]
    [SerializeField]
    private CutInChild m_CutInDoubleAttack01Pref;

    /// <summary>
    /// Prefab for the attack cut-in, whose CharaParents take the characters after the 1.53 second
    /// gaze phase.
    /// </summary>
    [HeaderAttribute("攻撃演出")]
    [SerializeField]
    private CutInChild m_CutInDoubleAttack02Pref;

    protected GameObject m_PlayAttackEff;

    /// <summary>
    /// Per-character settings passed in through the "charaDataList" entry; fields are only read, so
    /// copies returned by the list indexer still reach the same character and effect objects.
    /// </summary>
    public struct CharaData
    {
        public StoryChara Chara;

        public int SortOrder;

        public int Expression;

        public int Pose;

        public uint SeId;

        /// <summary>
        /// Optional; when set it is reparented under this object and kept inactive until its
        /// character's hit, and null skips that character's hit sound and callback.
        /// </summary>
        public GameObject EffectObject;

        /// <summary>
        /// Eye point compared against the form rect's anchored position and size in
        /// SetCharaEyePosOffset.
        /// </summary>
        public Vector2 EyePosition;

        public uint VoiceId;

        public CharaData(StoryChara chara, int sortOrder, int expression, int pose, uint seId, GameObject effectObject, Vector2 eyePosition, uint voiceId)
        {
            Chara = chara;
            SortOrder = sortOrder;
            Expression = expression;
            Pose = pose;
            SeId = seId;
            EffectObject = effectObject;
            EyePosition = eyePosition;
            VoiceId = voiceId;
        }
    }

    /// <summary> カットインデータリスト </summary>
    private List<BattleCutInDoubleAttack.CharaData> charaDataList;
    /// <summary> ヒット時のコールバック </summary>
    private Action<BattleCutInManager.BattleSnapshot, int> m_HitCallback;
    /// <summary> ターゲットのデータ </summary>
    private BattleCutInManager.BattleSnapshot m_TargetsData;
    /// <summary> 進行対象側のチームの種別 </summary>
    private BattleConfig.BattleSide m_ActorsTeamType;

    /// <summary>
    /// Built from the prefabs on the first Initialize; later calls only hide them again.
    /// </summary>
    private CutInChild m_CutInDoubleAttack01;
    private CutInChild m_CutInDoubleAttack02;

    public override void FirstInitialize()
    {
        base.FirstInitialize();
    }

    /// <summary>
    /// "charaDataList" is read only if present, but "HitCallback", "targetsData" and
    /// "actorsTeamType" are cast unconditionally, and unboxing a missing "actorsTeamType" throws.
    /// Each character starts inactive, and each effect object is moved under this object and
    /// deactivated before the timeline runs.
    /// </summary>
    public override void Initialize(
        Hashtable hash,
        Action endCallback = null)
    {
        base.Initialize(
            hash,
            endCallback);

        // カットインデータリストを取得
        if (hash.ContainsKey("charaDataList"))
        {
            this.charaDataList = (List<BattleCutInDoubleAttack.CharaData>)hash["charaDataList"];

            for (int i = 0;
                i < this.charaDataList.Count;
                ++i)
            {
                this.charaDataList[i].Chara.gameObject.SetActive(false);

                if (this.charaDataList[i].EffectObject != null)
                {
                    GameHelper.AttachAndReset(
                        this.gameObject,
                        this.charaDataList[i].EffectObject);
                    this.charaDataList[i].EffectObject.SetActive(false);
                }
            }
        }

        // ヒット時のコールバックを取得
        this.m_HitCallback = (Action<BattleCutInManager.BattleSnapshot, int>)hash["HitCallback"];

        // ターゲットのデータ
        this.m_TargetsData = (BattleCutInManager.BattleSnapshot)hash["targetsData"];

        // 進行対象側のチームの種別
        this.m_ActorsTeamType = (BattleConfig.BattleSide)hash["actorsTeamType"];


        if (this.m_CutInDoubleAttack01 == null)
        {
            this.m_CutInDoubleAttack01 = this.CreateEffect(m_CutInDoubleAttack01Pref);
            this.m_CutInDoubleAttack01.hide();
        }
        else
        {
            this.m_CutInDoubleAttack01.hide();
        }

        if (this.m_CutInDoubleAttack02 == null)
        {
            this.m_CutInDoubleAttack02 = this.CreateEffect(m_CutInDoubleAttack02Pref);
            this.m_CutInDoubleAttack02.hide();
        }
        else
        {
            this.m_CutInDoubleAttack02.hide();
        }
    }

    /// <summary>
    /// Instantiates a cut-in child under this object, deactivates it and disables every character
    /// image in it.
    /// </summary>
    private CutInChild CreateEffect(CutInChild effPref)
    {
        CutInChild eff = Instantiate(
            effPref) as CutInChild;
        GameHelper.AttachAndReset(
            this.gameObject,
            eff.gameObject);
        eff.SetActive(false);

        for (int i = 0;
            i < eff.CharaImgs.Length;
            ++i)
        {
            eff.CharaImgs[i].enabled = false;
        }

        return eff;
    }

    /// <summary>
    /// Reverses what TimeLine does to the characters: effects are switched off, each non-null
    /// character is parented back under this object and hidden, then the base hide runs; a null
    /// list skips the loop.
    /// </summary>
    public override void Hide()
    {
        if (this.charaDataList != null)
        {
            for (int i = 0;
                i < this.charaDataList.Count;
                ++i)
            {
                if (this.charaDataList[i].EffectObject != null)
                {
                    this.charaDataList[i].EffectObject.SetActive(false);
                }

                if (this.charaDataList[i].Chara != null)
                {
                    GameHelper.AttachAndReset(
                        this.gameObject,
                        this.charaDataList[i].Chara.gameObject);
                    this.charaDataList[i].Chara.Hide();
                }
            }
        }

        base.Hide();
    }

    /// <summary>
    /// カットインの進行用のタイムラインをコルーチン側で処理するための物
    /// </summary>
    protected override IEnumerator TimeLine()
    {
        m_CutInDoubleAttack01.hide();
        m_CutInDoubleAttack02.hide();

        // 準備待機
        yield return null;

        // Waits frame by frame until both cut-in children exist; after Initialize they are already
        // assigned, so this passes at once.
        while (this.m_CutInDoubleAttack01 == null
            || this.m_CutInDoubleAttack02 == null)
        {
            yield return null;
        }

        for (int i = 0;
            i < this.charaDataList.Count;
            ++i)
        {
            // Character i goes into slot i of the gaze cut-in, so CharaParents needs at least as
            // many entries as the list; scale is reset to one before Show.
            this.charaDataList[i].Chara.gameObject.SetActive(true);
            UtilBattle.AttachObject(
                this.charaDataList[i].Chara.gameObject,
                this.m_CutInDoubleAttack01.CharaParents[i]);

            // キャラの映りを設定
            this.charaDataList[i].Chara.transform.localScale
                 = new Vector3(
                     1f,
                     1f,
                     1f);

            this.charaDataList[i].Chara.Show(
                this.charaDataList[i].Expression,
                Vector3.zero,
                this.charaDataList[i].SortOrder,
                false);
        }

        // Runs after the characters sit in the gaze slots, so the offsets apply within those
        // slots.
        this.SetCharaEyePosOffset();

        //schedule１
        m_CutInDoubleAttack01.disp(false);
        SoundManager.PlaySE(96, false);

        // The second voice starts from the first voice's completion callback, so the two lines
        // play one after the other.
        UtilBattle.PlayVoice(
            BattleConfig.BattleEventType.DoubleAtk_First,
            this.charaDataList[CONST_FIRST_INDEX].VoiceId,
            () =>
            {
                UtilBattle.PlayVoice(
                    BattleConfig.BattleEventType.DoubleAtk_Second,
                    this.charaDataList[CONST_SECOND_INDEX].VoiceId);
            });

        // The gaze phase lasts 1.53 seconds.
        yield return UtilBattle.CreateWaitForSeconds(
            1.53f);

        for (int i = 0;
            i < this.charaDataList.Count;
            ++i)
        {
            // Moves the same characters into the attack cut-in's slots for the second phase.
            UtilBattle.AttachObject(
                this.charaDataList[i].Chara.gameObject,
                this.m_CutInDoubleAttack02.CharaParents[i]);

            // キャラの映りを設定
            this.charaDataList[i].Chara.transform.localScale
                 = new Vector3(
                     1f,
                     1f,
                     1f);

            this.charaDataList[i].Chara.Show(
                this.charaDataList[i].Expression,
                Vector3.zero,
                this.charaDataList[i].SortOrder,
                false);
        }

        //schedule２
        m_CutInDoubleAttack02.disp(false);

        // The acting side picks the clip: the Player side gets "DoubleAttack_022", any other side
        // "DoubleAttack_2".
        if (this.m_ActorsTeamType == BattleConfig.BattleSide.Player)
        {
            //味方キャラ
            m_CutInDoubleAttack02.PlayAnim(
                "DoubleAttack_022",
                0f);
        }
        else
        {
            //敵キャラ
            m_CutInDoubleAttack02.PlayAnim(
                "DoubleAttack_2",
                0f);
        }

        yield return UtilBattle.CreateWaitForSeconds(
            0.66f);

        // With the battle log active, the attack animation pauses and the global time scale drops
        // to 0.30; the same condition later ends the timeline before the normal cleanup.
        if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsActive)
        {
            m_CutInDoubleAttack02.Pause();
            GameTime.TimeScale = 0.30f;
        }

        yield return UtilBattle.CreateWaitForSeconds(
            0.07f);

        //schedule４
        if (this.charaDataList[CONST_FIRST_INDEX].EffectObject != null)
        {
            // First hit: the effect appears, 0.05 seconds later its sound plays and the hit
            // callback receives the target snapshot with index 0.
            this.charaDataList[CONST_FIRST_INDEX].EffectObject.SetActive(true);

            yield return UtilBattle.CreateWaitForSeconds(
                0.05f);

            SoundManager.PlaySE(
                this.charaDataList[CONST_FIRST_INDEX].SeId,
                false);
            this.m_HitCallback(
                this.m_TargetsData,
                CONST_FIRST_INDEX);
        }

        //schedule５
        yield return UtilBattle.CreateWaitForSeconds(
            0.19f);

        //schedule６
        if (this.charaDataList[CONST_SECOND_INDEX].EffectObject != null)
        {
            // Same sequence for the second character, starting 0.19 seconds after the first hit
            // and passing index 1.
            this.charaDataList[CONST_SECOND_INDEX].EffectObject.SetActive(true);

            yield return UtilBattle.CreateWaitForSeconds(
                0.05f);

            SoundManager.PlaySE(
                this.charaDataList[CONST_SECOND_INDEX].SeId,
                false);
            this.m_HitCallback(
                this.m_TargetsData,
                CONST_SECOND_INDEX);
        }

        // With the battle log active, only the end callback runs and the coroutine stops here,
        // skipping the final wait, the cut-in hides, the character cleanup and End.
        if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsActive)
        {
            if (this.m_endCallback != null)
            {
                this.m_endCallback();
            }
            yield break;
        }

        yield return UtilBattle.CreateWaitForSeconds(
            0.55f);

        //終了処理 
        m_CutInDoubleAttack01.hide();
        m_CutInDoubleAttack02.hide();

        // Cleanup matches Hide: effects off, characters parented back under this object and
        // hidden, then End.
        for (int i = 0;
            i < this.charaDataList.Count;
            ++i)
        {
            if (this.charaDataList[i].EffectObject != null)
            {
                this.charaDataList[i].EffectObject.SetActive(false);
            }
            GameHelper.AttachAndReset(
                this.gameObject,
                this.charaDataList[i].Chara.gameObject);
            this.charaDataList[i].Chara.Hide();
        }

        this.End();
    }

    /// <summary>
    /// 視線の位置調整
    /// </summary>
    public void SetCharaEyePosOffset()
    {
        // Offsets each character's RectTransform from its eye point, using its own form rect and
        // the scale of image i in the gaze cut-in, so that cut-in needs an image for every
        // character.
        for (int i = 0; i < this.charaDataList.Count; i++)
        {
            RectTransform stat_fram_rect = this.charaDataList[i].Chara.GetFormRectTrans();
            RectTransform effect_fram_rect = this.m_CutInDoubleAttack01.CharaImgs[i].GetComponent<RectTransform>();
            RectTransform effect_img_rect = this.charaDataList[i].Chara.gameObject.GetComponent<RectTransform>();

            // x is half the form width minus the eye's distance from the form's x, and y is the
            // eye's offset above the form's y minus half the form height, each multiplied by the
            // image's scale. For example, width 400, eye.x 150, form x 0 and scale 2 give (200 -
            // 150) * 2 = 100, and height 600, eye.y 200, form y 0 give (200 - 300) * 2 = -200.
            effect_img_rect.anchoredPosition3D = new Vector3(
                (stat_fram_rect.rect.width / 2 - (this.charaDataList[i].EyePosition.x - stat_fram_rect.anchoredPosition3D.x)) * effect_fram_rect.localScale.x,
                (this.charaDataList[i].EyePosition.y - stat_fram_rect.anchoredPosition3D.y - stat_fram_rect.rect.height / 2) * effect_fram_rect.localScale.y,
                0f);
            // The character takes the image's scale, replacing the 1 set just before in TimeLine
            // until the attack phase resets it to 1.
            effect_img_rect.localScale = effect_fram_rect.localScale;
        }
    }
}
