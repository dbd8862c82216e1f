/*
 * Runs the opening of a PvP battle as a coroutine-style enumerator: a versus cut-in between the
 * first player and first enemy character, then the UI slide-in, a short pause and the UI move-out,
 * ending with a sound effect. MoveNext resumes from State, and each pause sets Current and the
 * next State through YieldReturn. The nested CutInSequence is shared with the cut-in and UI
 * callbacks, which report completion by lowering its Step counter or setting its ready flags. When
 * Owner.WaitSkipCheck returns true, the waits it guards are passed over and the steps run on
 * within the same call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// バトルのすべての処理を管理するクラス
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private sealed partial class BattleIntroSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal BattleManager Owner;

        internal object Current;

        internal bool IsDisposed;

        /// <summary>
        /// Resume point read by MoveNext: 0 starts, 1 waits for the cut-in, 2 for the slide-ins, 3
        /// follows the 0.3-second pause, 4 waits for the move-outs; -1 makes MoveNext return false.
        /// </summary>
        internal int State;

        internal Hashtable CutInParams;

        internal Action SlideInCallback;

        internal Action FadeInCallback;

        private CutInSequence Context;

        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            // With State at -1, any later MoveNext falls to the default case and returns false.
            State = -1;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        private static void NoopCallbackB()
        {
        }

        /// <summary>
        /// Shared by the sequence and the cut-in and UI callbacks.
        /// </summary>
        private sealed class CutInSequence
        {
            internal BattleIntroSequence Sequence;

            /// <summary>
            /// Count of callbacks still pending, raised before animations start and lowered by
            /// AdvanceStepG or AdvanceStepI. Starting from 0, the cut-in makes it 1, its callback
            /// returns it to 0, BeginSlideIn raises it to 2, and the two slide-in callbacks bring
            /// it back to 0.
            /// </summary>
            internal int Step;

            internal bool PlayerUiReady;

            internal bool EnemyUiReady;

            internal void AdvanceStepG()
            {
                Step = Step - 1;
            }

            internal void AdvanceStepI()
            {
                Step = Step - 1;
            }

            internal void ShowPlayerUiJ()
            {
                PlayerUiReady = true;
            }

            internal void ShowEnemyUiJ()
            {
                EnemyUiReady = true;
            }
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get { return Current; }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get { return Current; }
        }

        public bool MoveNext()
        {
            int resumeAt = State;
            // Cleared while running so that a pass which finishes without yielding leaves the
            // enumerator ended.
            State = -1;

            switch (resumeAt)
            {
                case 0:
                    Context = new CutInSequence();
                    Context.Sequence = this;
                    Context.Step = 0;
                    // When skipping, the cut-in is left out and the slide-in starts in this same
                    // call.
                    if (!Owner.WaitSkipCheck())
                    {
                        Context.Step = Context.Step + 1;
                        CutInParams = new Hashtable();
                        CutInParams.Add("chara", Owner.m_CharaObjList[0]);
                        CutInParams.Add("chara_form", 0);
                        CutInParams.Add("chara_face", 0);
                        CutInParams.Add("vsChara", Owner.m_PvPEnemyCharaObjList[0]);
                        CutInParams.Add("vsChara_form", 0);
                        CutInParams.Add("vsChara_face", 0);
                        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PvPVS, CutInParams, new Action(Context.AdvanceStepG));
                        return YieldReturn(null, 1);
                    }
                    BeginSlideIn();
                    break;
                case 1:
                    // Keeps yielding one frame at a time until the cut-in callback has lowered
                    // Step to 0.
                    if (Context.Step > 0)
                        return YieldReturn(null, 1);
                    BeginSlideIn();
                    break;
                case 2:
                case 4:
                    break;
                case 3:
                    BeginMoveOut();
                    break;
                default:
                    return false;
            }

            if (resumeAt <= 2)
            {
                // On resume at state 2, the first pass only checks Step instead of issuing the
                // slide-in calls again.
                bool checkSlide = resumeAt == 2;
                while (true)
                {
                    if (!checkSlide)
                    {
                        Owner.m_BattleUIMgr.SlideInPlayer(SlideInCallback, Owner.m_IsSkip);
                        Owner.m_BattleUIMgr.SlideInEnemy(SlideInCallback, Owner.m_IsSkip);
                        if (!Owner.WaitSkipCheck())
                            return YieldReturn(null, 2);
                    }
                    checkSlide = false;

                    if (Context.Step <= 0)
                        break;
                }

                // Pauses 0.3 seconds before the move-out unless skipping; state 3 resumes through
                // case 3, which runs BeginMoveOut there.
                if (!Owner.WaitSkipCheck())
                    return YieldReturn(UtilBattle.CreateWaitForSeconds(0.3f), 3);

                BeginMoveOut();
            }

            bool checkMoveOut = resumeAt == 4;
            while (true)
            {
                if (!checkMoveOut)
                {
                    // Each move-out callback sets one flag, and the loop ends only once both are
                    // set, BeginMoveOut having cleared them beforehand.
                    Owner.m_BattleUIMgr.MoveOutPlayerUI(new Action(Context.ShowPlayerUiJ), Owner.m_IsSkip);
                    Owner.m_BattleUIMgr.MoveOutEnemyUI(new Action(Context.ShowEnemyUiJ), Owner.m_IsSkip);
                    if (!Owner.WaitSkipCheck())
                        return YieldReturn(null, 4);
                }
                checkMoveOut = false;

                if (Context.PlayerUiReady && Context.EnemyUiReady)
                    break;
            }

            // Reached once both UI groups have reported their move-out; the enumerator then ends.
            SoundManager.PlaySE(18u, false);
            State = -1;
            return false;
        }

        private void BeginSlideIn()
        {
            Owner.m_BattleUIMgr.InitMove(); // 位置をスライド前に戻す
            Context.Step = Context.Step + 1;
            // The player and enemy slide-ins share this one callback, so Step is raised twice,
            // once for each call.
            SlideInCallback = new Action(Context.AdvanceStepI);
            Context.Step = Context.Step + 1;
            Owner.m_BattleUIMgr.InitMove(); // 位置をスライド前に戻す

            // The fade-in callback is created once and reused; it does nothing.
            if (FadeInCallback == null)
                FadeInCallback = new Action(NoopCallbackB);
            Owner.m_BattleUIMgr.FadeInEnemy(FadeInCallback, Owner.m_IsSkip, 0f);
        }

        private void BeginMoveOut()
        {
            Context.PlayerUiReady = false;
            Context.EnemyUiReady = false;
            Owner.m_BattleUIMgr.InitMove(); // 位置をスライド前に戻す
        }

        private bool YieldReturn(object value, int nextState)
        {
            Current = value;
            // If Dispose ran, State stays at -1 so the next MoveNext ends the sequence; true is
            // still returned so this yield happens.
            if (!IsDisposed)
                State = nextState;
            return true;
        }
    }
}
