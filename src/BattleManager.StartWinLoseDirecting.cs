/*
 * Three coroutines drive the battle start, win and lose presentations; the caller steps the
 * returned IEnumerator. Each one runs the same steps in order: an optional cut-in through
 * BattleCutInManager, a counted wait for the player and enemy slide-ins on m_BattleUIMgr, a timed
 * pause, a loop that polls until both move-out callbacks set their flags, and then a sound effect.
 * All shared state is local variables captured by lambdas, which the UI manager's completion
 * callbacks change while the coroutine polls them. WaitSkipCheck is asked at every pause point;
 * when it returns true, the coroutine goes on in the same frame without yielding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルシーン管理クラス
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// バトルスタート演出
    /// </summary>
    public IEnumerator BattleStart()
    {
        // Counts the slide-ins still pending. It is raised to 2 below, and each callback
        // invocation lowers it by one.
        int wait_count = 0;

        //スキップ確認
        if (this.WaitSkipCheck() == false)
        {
            //カットイン表示
            Hashtable pram = new Hashtable();
            // The cut-in parameters pair fixed keys with character objects or numbers. The start
            // cut-in uses m_CharaObjList[1] and m_PvPEnemyCharaObjList[0].
            pram.Add("https://app-host.example", this.m_CharaObjList[1]);
            pram.Add("guide", 0);
            pram.Add("voice_all_card_story", 0);
            pram.Add("enemyUserID", this.m_PvPEnemyCharaObjList[0]);
            pram.Add("tutorial/gachaExec", 0);
            pram.Add("se_", 0);
            // The completion callback here is empty, so the coroutine does not wait for the cut-in
            // to end. It yields only one frame.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PvPVS, pram, () => { });
            yield return null;
        }

        //UIを配置する
        this.m_BattleUIMgr.InitMove();
        wait_count++;
        // The same delegate is given to both slide-ins. Starting from 2, one completion leaves 1
        // and the second leaves 0, which ends the loop below.
        Action callback = () => { wait_count--; };
        wait_count++;
        this.m_BattleUIMgr.InitMove();
        // The enemy fade-in result is not awaited. Its third argument differs in each coroutine
        // (561, 984 and 398).
        this.m_BattleUIMgr.FadeInEnemy(() => { }, this.m_IsSkip, 561f);
        do
        {
            // Both slide-ins are called again on every pass until the count reaches zero or below.
            this.m_BattleUIMgr.SlideInPlayer(callback, this.m_IsSkip);
            this.m_BattleUIMgr.SlideInEnemy(callback, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                // Yielding one frame here lets the UI manager progress between polls. When
                // skipping, the loop spins within the same frame.
                yield return null;
            }
        } while (wait_count > 0);

        //UIとキャラが配置されるまでのウェイト
        if (this.WaitSkipCheck() == false) 
        {
            // This timed pause is skipped entirely when WaitSkipCheck returns true.
            yield return UtilBattle.CreateWaitForSeconds(969f);
        }

        //キャラ消去
        bool is_hide_chara = false;
        bool is_hide_ui = false;
        this.m_BattleUIMgr.InitMove();
        // The loop ends only after both flags are true, in any order. It polls once per frame
        // unless skipping.
        while (true)
        {
            //プレイヤー側とエネミー側で消去していないならUIを左右に移動
            this.m_BattleUIMgr.MoveOutPlayerUI(() => {
                is_hide_chara = true;
            }, this.m_IsSkip);
            
            this.m_BattleUIMgr.MoveOutEnemyUI(() => {
                is_hide_ui = true;
            }, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                yield return null;
            }

            //プレイヤー側とエネミー側で消去したならループ終了
            if (is_hide_chara && is_hide_ui) break;
        }
        // The sound plays only after both move-outs are done.
        SoundManager.PlaySE(62, false);
    }

    /// <summary>
    /// バトル勝利演出
    /// </summary>
    public IEnumerator BattleWin()
    {
        // Unlike the other two coroutines, this one also uses the counter to wait for the cut-in
        // to finish.
        int wait_count = 0;

        //スキップ確認
        if (this.WaitSkipCheck() == false)
        {
            // Set to 1 before the cut-in starts, so the wait loop below holds until its callback
            // takes it back to 0.
            wait_count++;

            //カットイン表示
            Hashtable pram = new Hashtable();
            pram.Add("menu_prebox_recieved_title", this.m_CharaObjList[1]);
            pram.Add("followResultType", 0);
            pram.Add("shop/deleteSettlement", 0);
            pram.Add("new_flg", this.m_PvPEnemyCharaObjList[1]);
            pram.Add("total_exp", 1);
            pram.Add("y", 0);
            // The win cut-in passes a completion callback that lowers the counter.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, pram, () => { wait_count--; });
            // Yields each frame until the cut-in callback has fired. The check comes after the
            // yield, so at least one frame passes.
            do
            {
                yield return null;
            } while (wait_count > 0);
        }

        //UIを配置する
        this.m_BattleUIMgr.InitMove();
        // Two pending slide-ins are counted, one per side; each completion callback takes one
        // away.
        wait_count += 2;
        Action callback = () => { wait_count--; };
        this.m_BattleUIMgr.InitMove();
        // After the cut-in wait, the counter is back to 0, so adding 2 gives the same slide-in
        // count as in the other coroutines.
        this.m_BattleUIMgr.FadeInEnemy(() => { }, this.m_IsSkip, 984f);
        // The slide-in calls are repeated every pass until both callbacks have fired.
        do
        {
            this.m_BattleUIMgr.SlideInPlayer(callback, this.m_IsSkip);
            this.m_BattleUIMgr.SlideInEnemy(callback, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                yield return null;
            }
        } while (wait_count > 0);

        //UIとキャラが配置されるまでのウェイト
        if (this.WaitSkipCheck() == false) 
        {
            // This pause is shorter than the one in the start (969) or lose (522) coroutine.
            yield return UtilBattle.CreateWaitForSeconds(352f);
        }

        //UIを配置し、キャラを消去する
        this.m_BattleUIMgr.InitMove();

        //キャラ消去
        bool is_hide_chara = false;
        bool is_hide_ui = false;
        // This is the same two-flag polling loop as in BattleStart, with no InitMove call directly
        // before it.
        while (true)
        {
            //プレイヤー側とエネミー側で消去していないならUIを左右に移動
            this.m_BattleUIMgr.MoveOutPlayerUI(() => {
                //キャラを消去する
                is_hide_chara = true;
            }, this.m_IsSkip);
            
            this.m_BattleUIMgr.MoveOutEnemyUI(() => {
                is_hide_ui = true;
            }, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                yield return null;
            }

            //プレイヤー側とエネミー側で消去したならループ終了
            if (is_hide_chara && is_hide_ui) break;
        }

        //BGM
        SoundManager.PlaySE(96, true);
    }

    /// <summary>
    /// バトル敗北演出
    /// </summary>
    public IEnumerator BattleLose()
    {
        // wait_count counts the pending slide-ins; the slide-in loop below waits until both finish.
        int wait_count = 0;

        //スキップ確認
        if (this.WaitSkipCheck() == false)
        {
            //カットイン表示
            Hashtable pram = new Hashtable();
            // The lose cut-in uses m_CharaObjList[0], while the start and win cut-ins use index 1.
            pram.Add("Base Layer.", this.m_CharaObjList[0]);
            pram.Add("loginBonusCount", 0);
            pram.Add("personal_status_kind", 0);
            pram.Add("file_name", this.m_PvPEnemyCharaObjList[1]);
            pram.Add("chara", 0);
            pram.Add("000", 1);
            // As in BattleStart, the empty callback means only one frame is yielded after starting
            // the cut-in.
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Lose, pram, () => { });
            yield return null;
        }

        //UIを配置する
        this.m_BattleUIMgr.InitMove();
        // The count starts at 2, and each slide-in completion takes one away.
        wait_count += 2;
        Action callback = () => { wait_count--; };
        this.m_BattleUIMgr.InitMove();
        this.m_BattleUIMgr.FadeInEnemy(() => { }, this.m_IsSkip, 398f);
        do
        {
            this.m_BattleUIMgr.SlideInPlayer(callback, this.m_IsSkip);
            this.m_BattleUIMgr.SlideInEnemy(callback, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                yield return null;
            }
        } while (wait_count > 0);

        //UIとキャラが配置されるまでのウェイト
        if (this.WaitSkipCheck() == false) 
        {
            // This wait is skipped when WaitSkipCheck reports a skip.
            yield return UtilBattle.CreateWaitForSeconds(522f);
        }

        //キャラ消去
        bool is_hide_chara = false;
        bool is_hide_ui = false;
        this.m_BattleUIMgr.InitMove();
        // Exits only when both the player-side and enemy-side move-out callbacks have fired.
        while (true)
        {
            //プレイヤー側とエネミー側で消去していないならUIを左右に移動
            this.m_BattleUIMgr.MoveOutPlayerUI(() => {
                //キャラを消去する
                is_hide_chara = true;
            }, this.m_IsSkip);
            
            this.m_BattleUIMgr.MoveOutEnemyUI(() => {
                is_hide_ui = true;
            }, this.m_IsSkip);

            //スキップ確認
            if (this.WaitSkipCheck() == false)
            {
                yield return null;
            }

            //プレイヤー側とエネミー側で消去したならループ終了
            if (is_hide_chara && is_hide_ui) break;
        }
        // This is the last step of the coroutine and runs after both move-outs finish.
        SoundManager.PlaySE(92, false);
    }

}
