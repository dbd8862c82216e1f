/*
 * Plays back one recorded battle action and moves the battle through its win, lose, continue,
 * result and cleanup modes. Battle reads the current log record and sends it to the attack, heal,
 * skill or double-attack handler. Each handler finds its targets by slot, then either writes the
 * recorded HP straight onto them when skipping or hands the record to the player or enemy
 * character manager to animate. A handler reports that it is done by setting m_ModeState to End,
 * either at once or from a completion callback. The Mode methods are step functions that check
 * m_ModeState (Start, Wait, End) and call ChangeBattleMode to hand over to the next mode. Server
 * requests for heal, continue and result either reload the battle data or fill m_ResultData, which
 * ModeResult waits for.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>バトルシステムを制御するクラス</summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// バトル処理
    /// </summary>
    private void Battle()
    {
        // Reads the record at m_NowBattleLogCount. The caller must keep that index inside
        // m_Battle_log, and this method never advances it.
        BattleDataRecord battleLog = m_Battle_log[m_NowBattleLogCount];

        // ActionType is stored as a number and cast to CommandType. A value that matches none of
        // the four cases falls to default and does nothing, so nothing here sets m_ModeState to
        // End.
        switch ((BattleConfig.CommandType)battleLog.ActionType)
        {
            case BattleConfig.CommandType.Attack:       //攻撃
                Attack(battleLog);
                break;
            case BattleConfig.CommandType.Heal:         //回復
                Heal(battleLog);
                break;
            case BattleConfig.CommandType.Skill:        //スキル
                Skill(battleLog);
                break;
            case BattleConfig.CommandType.DoubleAttack: //2回攻撃
                DoubleAttack(battleLog);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// ターゲット取得
    /// </summary>
    private List<BattleChara> GetTargetChara(BattleDataRecord btLog, BattleConfig.BattleSide targetTeam, bool allFlag = false)
    {
        // The list always gets exactly s_READONLY_CHARA_MAX entries, one per slot, with null for
        // each slot that is not a target. Keeping the positions lets SetDamageOnly index the HP
        // and state arrays by the same slot. allFlag is not read.
        List<BattleChara> targetBattleCharaList = new List<BattleChara>();

        for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
        {
            BattleChara targetBattleChara = null;

            // Target ids are 1-based: slot i matches id i+1. For example, TargetIds {1,3} with a
            // maximum of 5 gives [chara0, null, chara2, null, null].
            if (btLog.TargetIds.Contains((uint)(i + 1)))
            {
                // If targetTeam is None, every entry stays null.
                switch (targetTeam)
                {
                    case BattleConfig.BattleSide.Player:
                        targetBattleChara = m_BtPlayerManager.GetBattleChara(i);
                        break;
                    case BattleConfig.BattleSide.Enemy:
                        targetBattleChara = m_BtEnemyManager.GetBattleChara(i);
                        break;
                    default:
                        break;
                }
            }

            targetBattleCharaList.Add(targetBattleChara);
        }

        return targetBattleCharaList;
    }

    /// <summary>
    /// ターゲットチーム取得
    /// </summary>
    private BattleConfig.BattleSide GetTargetTeam(BattleConfig.BattleSide playerTeam)
    {
        // Returns the opposite side. Any input other than Player or Enemy gives None, and
        // GetTargetChara then returns a list of nulls.
        BattleConfig.BattleSide targetTeam = BattleConfig.BattleSide.None;

        switch (playerTeam)
        {
            case BattleConfig.BattleSide.Player:
                targetTeam = BattleConfig.BattleSide.Enemy;
                break;
            case BattleConfig.BattleSide.Enemy:
                targetTeam = BattleConfig.BattleSide.Player;
                break;
            default:
                break;
        }

        return targetTeam;
    }

    /// <summary>
    /// 攻撃処理
    /// </summary>
    private void Attack(BattleDataRecord btLog)
    {
        // PlayerTeam is a raw number cast to BattleSide, and the attack lands on the other side.
        BattleConfig.BattleSide targetTeam = GetTargetTeam((BattleConfig.BattleSide)btLog.PlayerTeam);
        List<BattleChara> targetBattleCharaList = GetTargetChara(btLog, targetTeam);

        //スキップ
        if (m_IsSkip)
        {
            uint[] targetHps = null;
            // When skipping there is no animation. The final HP for the side that was hit comes
            // from the record: EnemyHp when enemies are hit, UserHp otherwise.
            if (targetTeam == BattleConfig.BattleSide.Enemy)
            {
                targetHps = btLog.EnemyHp;
            }
            else
            {
                targetHps = btLog.UserHp;
            }

            SetDamageOnly(btLog, targetBattleCharaList, targetHps);

            // End is set at once because nothing is left to play.
            m_ModeState = ModeState.End;
            return;
        }

        BattleCharaManager battleCharaManager = null;

        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            battleCharaManager = m_BtPlayerManager;
        }
        else
        {
            battleCharaManager = m_BtEnemyManager;
        }

        // Only a player-side attack stores the returned acting character in m_NowActChara; an
        // enemy attack leaves it unchanged. Both branches pass a callback that sets End when the
        // animation finishes.
        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            m_NowActChara = battleCharaManager.DirectingAttack(btLog.LeadPlayerId, targetBattleCharaList, btLog.Damages, btLog.TargetStates, btLog.CriticalType,
                () =>
                {
                    m_ModeState = ModeState.End;
                });
        }
        else
        {
            battleCharaManager.DirectingAttack(btLog.LeadPlayerId, targetBattleCharaList, btLog.Damages, btLog.TargetStates, btLog.CriticalType,
                () =>
                {
                    m_ModeState = ModeState.End;
                });
        }
    }

    /// <summary>
    /// ダメージのみ適用
    /// </summary>
    private void SetDamageOnly(BattleDataRecord btLog, List<BattleChara> targets, uint[] targetHps)
    {
        // Index i reads targetHps and TargetStates only where the list has a character, so both
        // arrays must reach every targeted slot. Slots that are null are skipped.
        for (int i = 0; i < targets.Count; i++)
        {
            if (targets[i] != null)
            {
                targets[i].SetHP(targetHps[i], btLog.TargetStates[i]);
            }
        }

        // For player-side actions the acting character is recorded even though the animation is
        // skipped, using LeadPlayerId as the slot index.
        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            m_NowActChara = m_BtPlayerManager.GetBattleChara((int)btLog.LeadPlayerId);
        }
    }

    /// <summary>
    /// 回復処理
    /// </summary>
    private void Heal(BattleDataRecord btLog)
    {
        //スキップ
        if (m_IsSkip)
        {
            // A skipped heal changes no HP and ends the action at once.
            m_ModeState = ModeState.End;
            return;
        }

        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            Hashtable requestHash = new Hashtable();
            requestHash["userID"] = GameDataHub.UserId;
            // The request identifies the user and the turn from the current record.
            requestHash["turnID"] = btLog.BattleTurn;

            // Stage battles also send the area and the wave number of the current wave.
            if (m_BattleType == BattleType.StageBattle)
            {
                requestHash["areaID"] = m_AreaId;
                requestHash["waveID"] = m_battleData.Waves[m_NowWaveNum].WaveNo;
            }

            // The callback that sets End is handed to the manager. An enemy heal sets End at once
            // below.
            m_BtPlayerManager.DirectingRequestHeal(btLog.LeadPlayerId, requestHash, APIHeal, UserRejectHeal,
                () =>
                {
                    // APIHeal and UserRejectHeal go to the manager as delegates. APIHeal calls
                    // whatever endCallback it gets only after a successful response and
                    // ReloadBattleData.
                    m_ModeState = ModeState.End;
                }
            );
        }
        else
        {
            //受けた回復は演出しない
            m_ModeState = ModeState.End;
        }
    }

    /// <summary>
    /// API回復
    /// </summary>
    private void APIHeal(Hashtable requestHash, System.Action endCallback)
    {
        string url = string.Empty;

        // The endpoint depends on the battle type, and the tutorial replaces the stage endpoint.
        // Any other battle type leaves url empty, so no request is sent and endCallback is never
        // called.
        if (m_BattleType == BattleType.StageBattle)
        {
            url = "battle/recovery";

            //チュートリアル中ならチュートリアルのURLに差し替える
            if (TutorialManager.IsTutorialIncomplete == true)
            {
                url = "tutorial/battleRecovery";
            }
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            url = "pvp/recovery";
        }
        else if (m_BattleType == BattleType.CoopBattle)
        {
            url = "eventRaid/bossRecovery";
        }

        if (url != string.Empty)
        {
            Api.Request(url, requestHash, (object result) =>
            {
                QuestData battleData = new QuestData(result);

                // The battle data is reloaded before endCallback so that later steps see the
                // server's updated data.
                ReloadBattleData(battleData);

                endCallback();
            }, APIHealFailed, true);
        }
    }

    /// <summary>
    /// API回復 - 失敗時
    /// </summary>
    private IEnumerator APIHealFailed()
    {
        // Failure handler passed to Api.Request; it finishes at once without doing anything.
        yield break;
    }

    /// <summary>
    /// ユーザー拒否回復カウント更新
    /// </summary>
    private void UserRejectHeal()
    {
        // Counts the refused heals for each lead character, using the current record's
        // LeadPlayerId as the index. An id at or past the array length is ignored. APIResult sends
        // these counts as refuseCounts.
        if (m_Battle_log[m_NowBattleLogCount].LeadPlayerId < m_RejectHealCountList.Length)
        {
            m_RejectHealCountList[m_Battle_log[m_NowBattleLogCount].LeadPlayerId]++;
        }
    }

    /// <summary>
    /// スキル処理
    /// </summary>
    private void Skill(BattleDataRecord btLog)
    {
        //スキップ
        if (m_IsSkip)
        {
            m_ModeState = ModeState.End;
            return;
        }

        // The skill master record is looked up with ActionTypeValue turned into a string key. If
        // there is no record, the action ends without playback.
        SkillMaster skillData = MasterDataTable<SkillMaster>.GetRecord(btLog.ActionTypeValue.ToString());

        if (skillData == null)
        {
            m_ModeState = ModeState.End;
            return;
        }

        // Works out the skill type from the two sides, then the target side. For example, a player
        // skill with TargetTeam Player gives PlayerBuff, which targets the Player side.
        BattleConfig.ActionKind skillType = CalcSkillType(btLog);
        BattleConfig.BattleSide targetTeam = GetSkillTargetTeam(btLog, skillType);
        List<BattleChara> targetBattleCharaList = GetTargetChara(btLog, targetTeam);

        // Player skills are always animated. Enemy skills are animated only in PvP; in other
        // battle types they end at once.
        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            m_NowActChara = m_BtPlayerManager.DirectingSkill(btLog.LeadPlayerId, targetBattleCharaList, skillData.Id, skillType, btLog.Damages, btLog.TargetStates,
                () =>
                {
                    m_ModeState = ModeState.End;
                });
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            m_NowActChara = m_BtEnemyManager.DirectingSkill(btLog.LeadPlayerId, targetBattleCharaList, skillData.Id, skillType, btLog.Damages, btLog.TargetStates,
                () =>
                {
                    m_ModeState = ModeState.End;
                });
        }
        else
        {
            m_ModeState = ModeState.End;
        }
    }

    /// <summary>
    /// スキルタイプ算出
    /// </summary>
    private BattleConfig.ActionKind CalcSkillType(BattleDataRecord btLog)
    {
        // PlayerBuff is the fallback when PlayerTeam matches neither side.
        BattleConfig.ActionKind skillType = BattleConfig.ActionKind.PlayerBuff;

        switch ((BattleConfig.BattleSide)(btLog.PlayerTeam))
        {
            case BattleConfig.BattleSide.Player:
                // Compares the raw PlayerTeam and TargetTeam values: the same side gives a buff
                // and different sides give an attack. For example, PlayerTeam Enemy with
                // TargetTeam Player gives EnemyAttack.
                if (btLog.PlayerTeam == btLog.TargetTeam)
                {
                    skillType = BattleConfig.ActionKind.PlayerBuff;
                }
                else
                {
                    skillType = BattleConfig.ActionKind.PlayerAttack;
                }
                break;
            case BattleConfig.BattleSide.Enemy:
                if (btLog.PlayerTeam == btLog.TargetTeam)
                {
                    skillType = BattleConfig.ActionKind.EnemyBuff;
                }
                else
                {
                    skillType = BattleConfig.ActionKind.EnemyAttack;
                }
                break;
            default:
                break;
        }

        return skillType;
    }

    /// <summary>
    /// ターゲットチーム取得
    /// </summary>
    private BattleConfig.BattleSide GetSkillTargetTeam(BattleDataRecord btLog, BattleConfig.ActionKind skillType)
    {
        BattleConfig.BattleSide targetTeam = BattleConfig.BattleSide.None;

        // PlayerBuff and EnemyAttack land on the Player side, and PlayerAttack and EnemyBuff land
        // on the Enemy side. Any other kind gives None.
        if (skillType == BattleConfig.ActionKind.PlayerBuff || skillType == BattleConfig.ActionKind.EnemyAttack)
        {
            targetTeam = BattleConfig.BattleSide.Player;
        }
        else if (skillType == BattleConfig.ActionKind.PlayerAttack || skillType == BattleConfig.ActionKind.EnemyBuff)
        {
            targetTeam = BattleConfig.BattleSide.Enemy;
        }

        return targetTeam;
    }

    /// <summary>
    /// 2回攻撃処理
    /// </summary>
    private void DoubleAttack(BattleDataRecord btLog)
    {
        // Finds targets and handles skipping exactly as Attack does.
        BattleConfig.BattleSide targetTeam = GetTargetTeam((BattleConfig.BattleSide)btLog.PlayerTeam);
        List<BattleChara> targetBattleCharaList = GetTargetChara(btLog, targetTeam);

        //スキップ
        if (m_IsSkip)
        {
            uint[] targetHps = null;
            if (targetTeam == BattleConfig.BattleSide.Enemy)
            {
                targetHps = btLog.EnemyHp;
            }
            else
            {
                targetHps = btLog.UserHp;
            }

            SetDamageOnly(btLog, targetBattleCharaList, targetHps);

            m_ModeState = ModeState.End;
            return;
        }

        BattleCharaManager battleCharaManager = null;
        if (btLog.PlayerTeam == (uint)BattleConfig.BattleSide.Player)
        {
            battleCharaManager = m_BtPlayerManager;
        }
        else
        {
            battleCharaManager = m_BtEnemyManager;
        }

        // Unlike Attack, this passes the whole PlayerIds array instead of LeadPlayerId, and it
        // stores the acting character for both sides.
        m_NowActChara = battleCharaManager.DirectingDoubleAttack(btLog.PlayerIds, targetBattleCharaList, btLog.Damages, btLog.TargetStates,
            () =>
            {
                m_ModeState = ModeState.End;
            });
    }

    /// <summary>モード勝利</summary>
    private void ModeWin()
    {
        // In Start, it waits until no win coroutine is running, then moves to Wait so this branch
        // runs only once.
        if (m_ModeState == ModeState.Start)
        {
            //演出終了
            if (m_WinCoroutine == null)
            {
                m_ModeState = ModeState.Wait;
                //次のWaveに移行
                if ((m_NowWaveNum + 1) < m_battleData.WaveCount)
                {
                    WaveWin();
                }
                //全滅演出
                else
                {
                    AllWin();
                }
            }
        }
        else if (m_WinCoroutine != null && m_IsSkip == true)
        {
            if ((m_NowWaveNum + 1) < m_battleData.WaveCount)
            {
                StopCoroutine(m_WinCoroutine);
                m_WaveEndObj.Hide();
                ModeWinEnd();
            }
        }
    }

    /// <summary>Mode勝利終了処理</summary>
    private void ModeWinEnd()
    {
        // The wave number goes up first, so the check below asks whether the new index is still a
        // valid wave.
        m_NowWaveNum++;

        //Wave数が存在する場合は次の敵のWave開始
        if (m_NowWaveNum < m_battleData.WaveCount)
        {
            //全滅表示を非表示
            SingletonMonoBehaviour<BattleCutInManager>.Instance.cutInWin.Hide();

            if (m_IsSkip == false)
            {
                // Clears the coroutine handle and resets the log index and turn so that the next
                // wave plays from its first record.
                m_WinCoroutine = null;
                m_NowBattleLogCount = 0;
                m_NowTurn = 0;
                m_ModeState = ModeState.Start;
                ChangeBattleMode(BattleMode.GoNextWave);
            }
            else
            {
                m_WinCoroutine = null;
                m_NowBattleLogCount = 0;
                m_NowTurn = 0;
                m_ModeState = ModeState.Start;
                ChangeBattleMode(BattleMode.GoNextWave);
            }
        }
        //存在しない場合は最後の勝利へ
        else
        {
            // After the last wave, hi-speed and skip are switched off before result mode starts.
            m_WinCoroutine = null;

            if (m_IsHiSpeed)
            {
                ChangeHiSpeedFlag();
            }

            if (m_IsSkip == true)
            {
                m_IsSkip = false;
            }


            ChangeBattleMode(BattleMode.Result);
        }
    }

    /// <summary>Wave勝利時</summary>
    private void WaveWin()
    {
        if (m_IsSkip == false)
        {
            // Without skip, the coroutine waits 2 seconds and then calls ModeWinEnd. The handle is
            // kept in m_WinCoroutine so that ModeWin can stop it.
            m_WinCoroutine = StartCoroutine(DirectingWaveWin(ModeWinEnd));
        }
        else
        {
            // With skip on, the wave ends at once without the wait.
            ModeWinEnd();
        }
    }

    /// <summary>全勝利時</summary>
    private void AllWin()
    {
        // The win result is sent before the win animation, with no callback. Its response fills
        // m_ResultData, which ModeResult waits for.
        APIResult(BattleConfig.BattleResult.Win, null);

        m_BattleMenu.ChangeActive(false);
        InputManager.BackKeyEventClear();

        // The skip flag is passed to the routine before the lines below clear it.
        m_WinCoroutine = StartCoroutine(DirectingAllWin(m_IsSkip, ModeWinEnd));

        if (m_IsSkip == true)
        {
            m_IsSkip = false;
        }
    }

    /// <summary>
    /// Wave勝利演出
    /// </summary>
    private IEnumerator DirectingWaveWin(System.Action endCallback)
    {
        yield return new WaitForSeconds(2);

        endCallback();
    }

    private IEnumerator DirectingAllWin(bool skipFlag, System.Action endCallback)
    {
        // Returns a separate enumerator object for StartCoroutine to drive. The skip flag goes
        // into IsStoryCutIn and ModeWinEnd into OnComplete.
        AllWinEnumerator routine = new AllWinEnumerator();
        routine.owner = this;
        routine.IsStoryCutIn = skipFlag;
        routine.OnComplete = endCallback;
        return routine;
    }

    private IEnumerator NextMoveUIOutEnemy()
    {
        // The lambda captures the local flag, so the loop sees it change when the UI reports that
        // the move has ended.
        bool uiMoveFlag = false;
        System.Action onMoved = () =>
        {
            uiMoveFlag = true;
        };

        // The first call comes before the loop. If it reports the end at once, the loop body never
        // runs.
        m_BattleUIMgr.MoveOutEnemyUI(onMoved, m_IsSkip);

        // Each call moves the UI by one frame's time, so it is called once a frame until it reports the end.
        while (uiMoveFlag == false)
        {
            yield return null;
            m_BattleUIMgr.MoveOutEnemyUI(onMoved, m_IsSkip);
        }
    }

    private IEnumerator NextMoveUIInEnemy()
    {
        // Waits one second, then goes back to the main loop.
        yield return new WaitForSeconds(1);

        ChangeBattleMode(BattleMode.MainLoop);
    }

    /// <summary>負けアイドルモード</summary>
    private void ModeLose()
    {
		// Skip and hi-speed are cleared so the defeat plays at normal pace.
		if( m_IsSkip == true )
		{
			m_IsSkip = false;
		}

        if (m_IsHiSpeed)
        {
            ChangeHiSpeedFlag();
        }
        // The battle menu is disabled and the back key locked while the defeat plays. Jingle 3 is
        // played.
        m_BattleMenu.ChangeActive(false);
        InputManager.BackKeyEventLock(true);
        SoundManager.PlayJingle(3);

        // The lose cut-in's end callback chooses what happens next by battle type.
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Lose, null, () =>
        {
            //ステージバトル
            if (m_BattleType == BattleType.StageBattle)
            {
                System.Action defeatPopup = () =>
                {
                    // The lose result is sent before any continue popup is shown.
                    APIResult(BattleConfig.BattleResult.Lose, null);

                    //コンティニューなしステージは負けたら終了、コンティニュー可能時は演出後にポップアップ
                    if (MasterDataTable<QuestArea>.GetRecord(m_AreaId.ToString()).EnableContinueFlag <= 0)
                    {
                    }
                    else
                    {
                        // Areas whose EnableContinueFlag is zero or less get nothing more here.
                        // Other areas show the lose UI and then the continue popup.
                        SingletonMonoBehaviour<BattleCutInManager>.Instance.cutInLose.ShowUI(() =>
                        {
                            PopupManager.ShowPopupBattleContinue(() =>
                            {
                                //敗北演出表示停止
                                SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);

                                //バトルモード指定
                                if (GameDataHub.TotalCount >= BattleConfig.s_READONLY_USE_CONTINUE_STONE)
                                {
                                    ChangeBattleMode(BattleMode.Continue);
                                }
                                else
                                {
                                    PopupGoShop();
                                }
                            }, () =>
                            {
								// Declining goes straight to resource release. The lose result has
								// already been sent above.
								ChangeBattleMode(BattleMode.ReleaseResource);
                            }, () =>
                            {

                            });
                        }
                        );
                    }
                };

                //負けた時のチュートリアル
                if (TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.BattleLoss) == false)
                {
                    // If the battle-loss tutorial has not run yet, it runs first and the defeat
                    // popup comes after it.
                    TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.BattleLoss,
                                                       () => defeatPopup());
                }
                else
                {
                    defeatPopup();
                }
            }
            //PvPの場合だけ特殊処理が存在
            else if (m_BattleType == BattleType.PvPBattle)
            {
                APIResult(BattleConfig.BattleResult.Lose, () =>
                {
                    //敗北演出表示停止
                    SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);

                    // PvP moves the wave number on before showing the result.
                    ++m_NowWaveNum;

                    ChangeBattleMode(BattleMode.Result);
                });
            }
            //ボス乱入バトルの場合は演出後にポップアップ
            else if (m_BattleType == BattleType.CoopBattle)
            {
                // Coop battles show the raid defeat message once the result response arrives.
                APIResult(BattleConfig.BattleResult.Lose, LoseEndCoopBattle);
            }
        }
        );
        // The mode is switched to Wait right after the cut-in starts, so ModeLose does not run
        // again while the cut-in plays.
        ChangeBattleMode(BattleMode.Wait);
    }

    private void PopupContinue()
    {
        // Shown again after the shop or the shop prompt returns. The same stone check as in
        // ModeLose decides between continuing and the shop.
        PopupManager.ShowPopupBattleContinue(() =>
        {
            //敗北演出表示停止
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);

            //バトルモード指定
            if (GameDataHub.TotalCount >= BattleConfig.s_READONLY_USE_CONTINUE_STONE)
            {
                ChangeBattleMode(BattleMode.Continue);
            }
            else
            {
                PopupGoShop();
            }
        }, () =>
        {
            // Declining here sends the lose result before resource release starts.
            APIResult(BattleConfig.BattleResult.Lose, () =>
            {
                ChangeBattleMode(BattleMode.ReleaseResource);
            });
        }, () =>
        {

        });
    }

    private void PopupGoShop()
    {
        PopupManager.ShowTwoSelect(TextCatalog.GetText(TextCategory.Menu, TextKeys.ContinueTitle, "- コンティニュー"), TextCatalog.GetText(TextCategory.Menu, TextKeys.StoneShortageMessage, "- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？"), (yes, close) =>
        {
            // The dialog is closed before either path. Both paths come back to PopupContinue, so
            // the player stays in this loop until they continue or decline.
            close();
            if (yes)
            {
                ShopManager.BattleOpenShop(() =>
                {
                    PopupContinue();
                });
            }
            else
            {
                PopupContinue();
            }
        });
    }

    private void LoseEndCoopBattle()
    {
        // When the message is closed, the BGM stops and the coop raid menu loads with id 0 and
        // bgm_play set to false.
        PopupManager.ShowMessage(
            TextCatalog.GetText(TextKeys.RaidBossDefeatTitle, "- レイドボス敗走"),
            TextCatalog.GetText(TextKeys.RaidBossDefeatMessage, "- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。"),
            (close) =>
            {
                SoundManager.StopBGM(true);
                Dictionary<string, object> param = new Dictionary<string, object> { { "id", (uint)0 }, { "bgm_play", false } };
                LoadMenuSceneAndAllReleaseResource(ScreenId.MenuCoopRaid, param);

                close();
            },
            null
        );
    }

    /// <summary>モード次のWaveへ</summary>
    private void ModeGoNextWave()
    {
        // With skip on, the new wave's background is set directly and resource creation starts,
        // with no transition.
        if (m_IsSkip == true)
        {
            m_BGCtr.SetBG(this.m_BgSprList[m_NowWaveNum]);
            ChangeBattleMode(BattleMode.CreateRessourceEveryTime);
        }
        else
        {
            switch (m_ModeState)
            {
                case ModeState.Start:
                    {
                        // Resets the three completion flags. The Wait step goes on only when all
                        // three are true.
                        this.m_GoNextWaveBgFlag = false;
                        this.m_GoNextWaveTextFlag = false;
                        this.m_GoNextWaveMovePlayerFlag = false;

                        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Win, null, () =>
                        {
                            this.m_GoNextWaveTextFlag = true;
                        });

                        m_BattleUIMgr.InitMove();
                        // ModeWinEnd has already moved m_NowWaveNum up, so the background changes
                        // from the previous wave's sprite to the current one.
                        m_BGCtr.ChangeBGInit(this.m_BgSprList[m_NowWaveNum - 1], this.m_BgSprList[m_NowWaveNum]);
                        m_ModeState = ModeState.Wait;
                    }
                    break;

                case ModeState.Wait:
                    {
                        //背景変更
                        this.m_BGCtr.ChangingBG(() =>
                        {
                            m_GoNextWaveBgFlag = true;
                        });

                        // When the previous wave's LotsId is 3, the slide-in is skipped and its
                        // flag is set at once.
                        if (m_battleData.Waves[m_NowWaveNum - 1].LotsId != 3)
                        {
                            //自軍ユニットがスライドインするまでまつ
                            m_BattleUIMgr.MoveInPlayerUI(() =>
                            {
                                m_GoNextWaveMovePlayerFlag = true;

                            }, m_IsSkip);
                        }
                        else
                        {
                            m_GoNextWaveMovePlayerFlag = true;
                        }

                        if (m_GoNextWaveBgFlag == true
                         && this.m_GoNextWaveTextFlag == true
                         && m_GoNextWaveMovePlayerFlag == true)
                        {
                            m_ModeState = ModeState.End;
                        }
                    }
                    break;

                case ModeState.End:
                    {
                        // Resets to Start so that the next mode that uses m_ModeState begins
                        // fresh.
                        m_ModeState = ModeState.Start;
                        ChangeBattleMode(BattleMode.CreateRessourceEveryTime);
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>モードコンティニュー</summary>
    private void ModeContinue()
    {
        // The mode is set to Wait first, so the continue flow runs once. The menu and back key are
        // then given back.
        ChangeBattleMode(BattleMode.Wait);
        m_BattleMenu.ChangeActive(true);
        InputManager.BackKeyEventLock(false);
        BillingItemheck(null);
    }

    /// <summary>BillingItem所持確認処理</summary>
    private void BillingItemheck(System.Action endCallback)
    {
        // Restores purchases with count 1 and the BattleContinue type. Only success goes on to
        // APIContinue.
        PurchaseFlow.RestorePurchases(1, PurchaseFlow.GameBoostType.BattleContinue, () =>
        {
            APIContinue(endCallback);
        }, null);
    }

    /// <summary>API継続</summary>
    private void APIContinue(System.Action endCallback)
    {
        //通常バトル
        if (m_BattleType == BattleType.StageBattle)
        {
            // Only stage battles can continue. The request carries the wave and the turn of the
            // current log record.
            Hashtable requestHash = new Hashtable();
            requestHash["userID"] = GameDataHub.UserId;
            requestHash["areaID"] = m_AreaId;
            requestHash["waveID"] = m_battleData.Waves[m_NowWaveNum].WaveNo;
            requestHash["turnID"] = m_battleData.Waves[m_NowWaveNum].BattleLogs[m_NowBattleLogCount].BattleTurn;

            Api.Request("battle/battleContinue", requestHash, (object result) =>
            {
                QuestData newData = new QuestData(result);
                // Reloads the battle data from the response, then restarts the wave BGM and goes
                // back to the main loop.
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(newData);

                m_ModeState = ModeState.End;
                SoundManager.PlayBGM(m_battleData.Waves[m_NowWaveNum].BgmId);
                ChangeBattleMode(BattleMode.MainLoop);
            }, Failed, true);
        }
        else
        {
            // Other battle types go straight to resource release.
            ChangeBattleMode(BattleMode.ReleaseResource);
        }
    }

    /// <summary>通信失敗時</summary>
    private IEnumerator Failed()
    {
        yield break;
    }

    /// <summary>モード終了</summary>
    private void ModeResult()
    {
        // Waits until APIResult's response has filled m_ResultData.
        if (m_ResultData == null)
        {
            return;
        }

        // resultInitEnd makes setup run only once, and resultInit stays true until onComplete has
        // run. Only after that do later calls update the result screen.
        if (resultInitEnd == false && resultInit == false)
        {
            resultInitEnd = true;
            resultInit = true;
            System.Action onComplete = () =>
            {
                m_ResultMgr.Initialize(m_ResultData, ResultEnd);
                resultInit = false;
            };
            // If the screen has faded out, jingle 2 plays, the all-win cut-in is shown and the
            // screen fades in before setup. Otherwise setup runs at once.
            if (ScreenManager.CurrentFadeState == ScreenManager.FadeState.FinishFadeOut)
            {
                SoundManager.PlayJingle(2);
                SingletonMonoBehaviour<BattleCutInManager>.Instance.ShowAllWinCutin();
                ScreenManager.FadeIn(() =>
                {
                    onComplete();
                });
            }
            else
            {
                onComplete();
            }
		}
		else
        {
			if (resultInit == false)
			{
				m_ResultMgr.UpdateResult();
			}
        }
    }

    /// <summary>モードリザルト終了</summary>
    private void ResultEnd()
    {
        // A result that holds raid boss data starts coop mode from Start; any other result ends
        // the battle.
        if (m_ResultData.RaidBossData != null)
        {
            m_ModeState = ModeState.Start;
            ChangeBattleMode(BattleMode.Coop);
        }
        else
        {
            if (m_battleData != null)
            {
                // Plays the result voice of the first enemy in the first wave.
                UtilBattle.PlayVoice(BattleConfig.BattleEventType.Result, m_battleData.FirstWaveEnemies[0].UnitInfo.CharaId, null);
            }
            else
            {

            }
            ChangeBattleMode(BattleMode.ReleaseResource);
        }
    }

    /// <summary>勝敗API</summary>
    private void APIResult(BattleConfig.BattleResult isWin, System.Action endCallback)
    {
        Hashtable requestHash = new Hashtable();
        requestHash["userID"] = GameDataHub.UserId;
        requestHash["isWin"] = (int)isWin;

        //拒否回復文字列生成
        System.Text.StringBuilder refusehealText = new System.Text.StringBuilder();
        // Joins the refusal counts with commas; for example, [0,2,1] gives "0,2,1". The last
        // element is read directly, so the array must not be empty.
        for (int i = 0; i < m_RejectHealCountList.Length - 1; i++)
        {
            refusehealText.Append(m_RejectHealCountList[i]);
            refusehealText.Append(",");
        }
        refusehealText.Append(m_RejectHealCountList[m_RejectHealCountList.Length - 1]);
        requestHash["refuseCounts"] = refusehealText.ToString();

        string url = string.Empty;

        // The endpoint depends on the battle type, with the tutorial replacing the stage endpoint.
        switch (m_BattleType)
        {
            case BattleType.StageBattle:
                url = "battle/result";

                //チュートリアル中ならチュートリアルのURLに差し替える
                if (TutorialManager.IsTutorialIncomplete == true)
                {
                    url = "tutorial/battleResult";
                }
                break;
            case BattleType.PvPBattle:
                url = "pvp/result";
                break;
            case BattleType.CoopBattle:
                url = "eventRaid/bossResult";
                break;
            default:
                break;
        }

        Api.Request(url, requestHash, (object result) =>
        {
            // The user's result is kept as m_ResultData, which ModeResult checks.
            m_ResultData = new EventDataResponse(result);

            CheckAFEvent(m_ResultData);

            if ( endCallback != null )
			{
				endCallback();
			}
        }, Failed, true);
    }

    /// <summary>AppsFlayerのEvent通知</summary>
    private void CheckAFEvent(EventDataResponse _data)
    {
		// Returns without tracking if the response or its user info is missing.
		if (_data == null)
		{
			return;
		}
		if (_data.UserInfo == null)
		{
			return;
		}
        // プレイヤーレベルの変化チェック
        if (_data.UserInfo.AfterLevel != _data.UserInfo.BeforeLevel)
        {
            // Tracks a level-achieved event only when the level changed, passing the new level as
            // a string.
            AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, _data.UserInfo.AfterLevel.ToString());
        }
    }

    /// <summary>モードリソース解放</summary>
    private void ModeReleaseResource()
    {
        SoundManager.StopBGM(true);

        // The mode is set to Wait so this runs once while the menu scene loads.
        ChangeBattleMode(BattleMode.Wait);

        if (m_BattleType == BattleType.StageBattle)
        {
            if (TutorialManager.IsTutorialIncomplete)
            {
                // During the tutorial, progress is recorded as BattleResultEnd and the empty menu
                // is loaded.
                SingletonMonoBehaviour<TutorialManager>.Instance.SetFirstProgress(TutorialManager.TutorialProgress.BattleResultEnd, null, true);
                LoadMenuSceneAndAllReleaseResource(ScreenId.MenuEmpty, null);
            }
            else
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // Normal stage battles go back to stage selection with the quest type and area
                // from the battle data.
                param["type"] = (AppStrings.QuestType)m_battleData.QuestListType;
                param["area_id"] = m_battleData.AreaId;

                LoadMenuSceneAndAllReleaseResource(ScreenId.MenuStageBattleSelect, param);
            }
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            LoadMenuSceneAndAllReleaseResource(ScreenId.MenuPvPBattleSelect, null);
        }
        else if (m_BattleType == BattleType.CoopBattle)
        {
            LoadMenuSceneAndAllReleaseResource(ScreenId.MenuCoopMain, null);
        }
    }

    /// <summary>画面遷移前のリソース解放</summary>
    private void AllReleaseResource()
    {
        // キャラ
        for (int i = 0; i < m_CharaObjList.Length; i++)
        {
            // Clears the sprite and object references held in the arrays, then releases each
            // loaded resource by its stored key.
            m_CharaObjList[i] = null;
        }
        for (int i = 0; i < m_CharaThumSprList.Length; i++)
        {
            m_CharaThumSprList[i] = null;
        }
        for (int i = 0; i < m_CharaCardSprList.Length; i++)
        {
            m_CharaCardSprList[i] = null;
        }
        for (int i = 0; i < m_CharaCardSkillEffList.Length; i++)
        {
            m_CharaCardSkillEffList[i] = null;
        }
        for (int i = 0; i < m_CharaResKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_CharaResKeyList[i]);
        }
        for (int i = 0; i < m_CharaCardResKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_CharaCardResKeyList[i]);
        }

        // 敵
        for (int i = 0; i < m_EnemySprList.Count; i++)
        {
            // The enemy sprite lists hold one array per wave, and each element is cleared.
            for (int j = 0; j < m_EnemySprList[i].Length; j++)
            {
                m_EnemySprList[i][j] = null;
            }
        }
        for (int i = 0; i < m_EnemyThumSprList.Count; i++)
        {
            for (int j = 0; j < m_EnemyThumSprList[i].Length; j++)
            {
                m_EnemyThumSprList[i][j] = null;
            }
        }
        for (int i = 0; i < m_PvPEnemyCharaObjList.Length; i++)
        {
            m_PvPEnemyCharaObjList[i] = null;
        }
        for (int i = 0; i < m_PvPEnemyCharaThumSprList.Length; i++)
        {
            m_PvPEnemyCharaThumSprList[i] = null;
        }
        for (int i = 0; i < m_PvPEnemyCardSprList.Length; i++)
        {
            m_PvPEnemyCardSprList[i] = null;
        }
        for (int i = 0; i < m_EnemyResKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_EnemyResKeyList[i]);
        }
        for (int i = 0; i < m_EnemyThumResKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_EnemyThumResKeyList[i]);
        }

        // 背景
        for (int i = 0; i < m_BgSprList.Length; i++)
        {
            m_BgSprList[i] = null;
        }

        for (int i = 0; i < m_ResKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(m_ResKeyList[i]);
        }
    }

    /// <summary>
    /// ボス乱入データの受け取りなどを担当する
    /// </summary>
    private void ModeCoopMenu()
    {
        switch (m_ModeState)
        {
        case ModeState.Start:
            // Moving to Wait first makes sure RaidLoad starts only once. The raid cut-in's end
            // callback moves the state on to End.
            m_ModeState = ModeState.Wait;
            // Stops the BGM with false as its argument before the raid load starts.
            SoundManager.StopBGM(false);

            StartCoroutine( RaidLoad() );
            break;
        case ModeState.Wait:
            break;
        case ModeState.End:
            ChangeBattleMode(BattleMode.Wait);
            break;
        default:
            break;
        }
    }
    
    /// <summary>
    /// いろいろロードしつつ
    /// </summary>
    private IEnumerator RaidLoad()
    {
        // レイドボスの画像を読み込んで出現カットインを出す
        LoadRoutine routine = new LoadRoutine();
        // StartCoroutine drives the returned LoadRoutine, and Owner gives it access to this
        // manager.
        routine.Owner = this;
        return routine;
    }

    /// <summary>
    /// レイドボス出現カットインのホワイトアウト開始時に、レイドボス画面へ遷移する
    /// </summary>
    private void WhiteoutStart()
    {
        // Reads the boss id from m_ResultData.RaidBossData, so this must only run after a result
        // that contains raid boss data.
        Dictionary<string, object> param = new Dictionary<string, object> { { "id", m_ResultData.RaidBossData.BossId }, { "bgm_play", false } };
        LoadMenuSceneAndAllReleaseResource(ScreenId.MenuCoopRaid, param);
    }
}
