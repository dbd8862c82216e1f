/*
 * Plays a battle cut-in that lines up one character card per party slot, then, for each unit skill
 * in the setup data, lights the cards that use it, darkens the rest, shows the skill's name and
 * info, and plays a sound and a character voice. FirstInitialize builds the end effect and
 * skill-name objects once. Initialize reads a hashtable and builds the cards. The TimeLine
 * coroutine then runs each phase in order, polling a shared counter that card callbacks count
 * down. At the end it destroys the cards, runs the end callback and hides.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

//============================================================
//各主の効果やエフェクトを行うクラス
//エフェクト
//============================================================
public class BattleCutInUnitSkill : BattleCutInBase
{
    //============================================================
    //変数
    //============================================================
    private const float CONST_DELAY_TIME = 0.2f;    //こっからどれくらいの時間で完了させるか

    [SerializeField]
    GridLayoutGroup m_GridLayout;             //レイアウトグループ
    [SerializeField]
    CanvasGroup m_WhileOitGroup;

    [Header("エフェクトのプレハブ")]
    [SerializeField]
    GameObject m_EndEffPref;

    //public
    [SerializeField]
    protected CutInUnitSkillCharaCard m_CutInCardPref;
    [SerializeField]
    protected GameObject m_CutInSkillNamePref;

    //private
    CutInChild m_CutInChild_Card;         //カード用のキャラクター
    GameObject m_ImpactEff = null;        //じしんのエフェクト
    GameObject m_EndEff = null;

    List<BattleSetupRecord> m_UnitskillDataList;  //ユニットスキルデータ．

    GameObject m_CutInSkillNameEff = null;
    
    //確率加算がされたMte_Chara_IDを保存する．
    uint[] mstCharaIdList;

    List<CutInUnitSkillCharaCard> m_UnitSkillCharaCardList;
    //============================================================


    //============================================================
    //共通処理
    //============================================================
    //(override function from BattleCutInBase)
    public override void FirstInitialize()
    {
        // Made once and kept inactive; TimeLine turns it on only after the last skill.
        m_EndEff = Instantiate(m_EndEffPref);
        UtilBattle.AttachObject(m_EndEff, transform);
        m_EndEff.SetActive(false);

        m_UnitSkillCharaCardList = new List<CutInUnitSkillCharaCard>();
        m_CutInSkillNameEff = Instantiate(m_CutInSkillNamePref);
        UtilBattle.AttachObject(m_CutInSkillNameEff, this.transform);
        m_CutInSkillNameEff.SetActive(false);

        // Starts as an empty array so the field is never null before Initialize replaces it.
        mstCharaIdList = new uint[0];
    }



    public override void Initialize(Hashtable hash, Action endCallback = null)
    {
        // Each key must be present with exactly this type, or the cast throws; the sprite and eye
        // arrays need at least "num" entries.
        int _AmountF = (int)hash["num"];
        Sprite[] _SpriteF = (Sprite[])hash["charaCardList"];
        m_UnitskillDataList = (List<BattleSetupRecord>)hash["unitskillDaraList"];
        float[] _EyePosF = (float[])hash["eyePosList"];
        mstCharaIdList = (uint[])hash["mstCharaIdList"];


        Vector2 _CardSize = new Vector2(0f, 750f);
        // Splits the 1334-wide row evenly after spacing, e.g. 4 cards with spacing 10 give (1334 -
        // 40) / 4 = 323.5 per card.
        _CardSize.x = (1334f - (m_GridLayout.spacing.x * _AmountF)) / _AmountF;
        m_GridLayout.cellSize = _CardSize;

        // Builds from the last index down; the Reverse below puts the list back so list index j
        // matches sprite, eye position and chara ID index j.
        for (int Loop = (_AmountF - 1); 0 <= Loop; Loop--)
        {
            CutInUnitSkillCharaCard _ObjF = Instantiate(m_CutInCardPref);
            Transform _TransF = _ObjF.transform;

            _TransF.SetParent(m_GridLayout.transform);
            _TransF.localPosition = Vector3.zero;
            _TransF.localScale = Vector3.one;

            // Starts at the centre of the leftmost slot and steps one card width per index, e.g.
            // width 323.5 and 4 cards give -485.25 for index 0 and 485.25 for index 3.
            _ObjF.SetPosition(new Vector3((-((_CardSize.x * _AmountF) / 2f) + (_CardSize.x / 2f)) + (_CardSize.x * Loop), 0f, 0f));
            _ObjF.SetMaskSize(_CardSize);
            _ObjF.SetChara(_SpriteF[Loop], _EyePosF[Loop]);

            m_UnitSkillCharaCardList.Add(_ObjF);
        }

        m_UnitSkillCharaCardList.Reverse(); //<-- To Sort

        base.Initialize(hash, endCallback);
    }



    //(override function from BattleCutInBase)
    public override void Show()
    {
        base.Show();
        // The grid stays hidden until TimeLine turns it on after its first 0.3 second wait.
        m_GridLayout.gameObject.SetActive(false);
    }



    //(override function from BattleCutInBase)
    public override void Hide()
    {
        base.Hide();
    }



    /// <summary>
    /// Empties the list as well, so a later Initialize does not append to old, destroyed cards.
    /// </summary>
    void DestroyCardObj()
    {
        for (int loop = 0; loop < m_UnitSkillCharaCardList.Count; loop++)
        {
            Destroy(m_UnitSkillCharaCardList[loop].gameObject);
        }
        m_UnitSkillCharaCardList.Clear();
    }
    //============================================================
    //============================================================
    //イメージ合わせのタイムライン
    //(override function from BattleCutInBase)
    protected override IEnumerator TimeLine()
    {
        yield return UtilBattle.CreateWaitForSeconds(0.3f);
        m_GridLayout.gameObject.SetActive(true);

        // The lambda captures this local, so each callback lowers the same counter the wait loops
        // poll; every phase must set it to the number of callbacks it expects, or the wait never
        // ends.
        int CanceTask;

        CanceTask = 0;
        Action _FinishCallback = () =>
        {
            CanceTask -= 1;
        };

        CanceTask = m_UnitSkillCharaCardList.Count;
        for (int Loop = 0; Loop < m_UnitSkillCharaCardList.Count; Loop++)
        {
            m_UnitSkillCharaCardList[Loop].Init();
            // Each card starts 0.05 seconds after the one before it.
            m_UnitSkillCharaCardList[Loop].MoveIn(Loop, 0.05f * Loop, _FinishCallback);
        }

        while (0 < CanceTask)
        {
            yield return null;
        }

        SoundManager.PlaySE(25, false);
        yield return UtilBattle.CreateWaitForSeconds(0.03f);

        CutInChild _TextF;

        for (int i = 0; i < m_UnitskillDataList.Count; i++)
        {
            // Holds card indices, not master IDs; they index both the card list and
            // mstCharaIdList.
            List<int> _CharaIDList = m_UnitskillDataList[i].Positions;  //このスキルが使ってるキャラリスト．

            UnitSkill _UnitSkillID = MasterDataTable<UnitSkill>.GetRecord(m_UnitskillDataList[i].UnitSkillId.ToString());

            List<uint> _AvailableCharaIDList = new List<uint>();

            BattleConfig.BattleEventType _VoiceStyle;

            // A voice type of 1 picks the attack voice event; any other value picks defence.
            if (_UnitSkillID.UnitVoiceType == 1)
            {
                _VoiceStyle = BattleConfig.BattleEventType.UnitSkill_Atk;
            }
            else
            {
                _VoiceStyle = BattleConfig.BattleEventType.UnitSkill_Def;
            }



            CanceTask = m_UnitSkillCharaCardList.Count;   //キャラ数
            for (int j = 0; j < m_UnitSkillCharaCardList.Count; j++)
            {
                if (_CharaIDList.Contains(j) == false)
                {
                    m_UnitSkillCharaCardList[j].FadeBlackColor(_FinishCallback);
                }
                else
                {
                    m_UnitSkillCharaCardList[j].FadeWhiteColor(_FinishCallback);
                    _AvailableCharaIDList.Add(mstCharaIdList[j]);  //有効キャラリスト
                }
            }

            // Picks the voice from a random card used by this skill; Positions must hold at least
            // one index, since Range(0, 0) returns 0 and indexing the empty list would throw.
            uint _MstVoiceCharaID = _AvailableCharaIDList[UnityEngine.Random.Range(0, _AvailableCharaIDList.Count)];   //有効キャラリスト指定ランダム


            while (0 < CanceTask)
            {
                yield return null;
            }



            // Only the cards this skill uses move, so the counter matches Positions rather than
            // the card count.
            CanceTask = _CharaIDList.Count;   //キャラ数
            for (int j = 0; j < _CharaIDList.Count; j++)
            {
                m_UnitSkillCharaCardList[_CharaIDList[j]].Move2(_FinishCallback);
            }

            _TextF = m_CutInSkillNameEff.GetComponent<CutInChild>();
            _TextF.Message = _UnitSkillID.UnitSkillName;
            _TextF.Message2 = _UnitSkillID.UnitSkillInfo;
            // Turning it off and back on restarts the name effect for each skill.
            m_CutInSkillNameEff.SetActive(false);
            
            m_CutInSkillNameEff.SetActive(true);

            SoundManager.PlaySE(26, false);
            UtilBattle.PlayVoice(_VoiceStyle, _MstVoiceCharaID);  //ボイス再生

            while (0 < CanceTask)
            {
                yield return null;
            }






            if (i == m_UnitskillDataList.Count - 1)
            {
                m_EndEff.SetActive(true);
            }
        }


        yield return UtilBattle.CreateWaitForSeconds(0.3f);

        m_GridLayout.gameObject.SetActive(false);
        m_CutInSkillNameEff.SetActive(false);
        yield return UtilBattle.CreateWaitForSeconds(0.1f);

        // Cards are destroyed and the callback runs before the short CONST_DELAY_TIME wait that
        // precedes Hide.
        DestroyCardObj();
        if (m_endCallback != null)
        {
            m_endCallback();
        }
        yield return UtilBattle.CreateWaitForSeconds(CONST_DELAY_TIME);

        Hide();

        yield break;
    }
    //============================================================
}
