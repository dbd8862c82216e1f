/*
 * Holds nested helpers that BattleManager uses while a battle loads and opens. LoadCounter keeps
 * one PendingCount, and each of its methods either lowers it by one or leaves it unchanged.
 * FormFaceSetter gives a StoryChara a fixed form and face, stores it in a shared array slot, and
 * then fires a completion callback. BattleFlowEnumerator is an IEnumerator whose State field
 * records where MoveNext resumes. When the wave number is 0 it waits for any screen fade, plays
 * the player's and then the enemy's unit-skill cut-ins, slides the player in for some battle
 * types, and finally enables the battle menu. Its callbacks write to a StepCounter that it shares
 * with MoveNext, and MoveNext polls that counter once per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {
	private sealed partial class BattleLoadEnumerator {
		private sealed partial class LoadCounter {
			/// <summary>
			/// No method here clamps this value, so more StepDown calls than its starting value
			/// drive it negative. For example, starting at 2, three StepDown calls leave -1.
			/// </summary>
			internal int PendingCount;

			/// <summary>
			/// Lowers PendingCount by one. Every StepDown method in this class has this same body.
			/// </summary>
			internal void StepDown01() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown02() {
				PendingCount = PendingCount - 1;
			}

			/// <summary>
			/// Subtracting 0 leaves PendingCount as it was. Every Hold method in this class behaves
			/// the same way.
			/// </summary>
			internal void Hold03() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown04() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown05() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown06() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold07() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown08() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown09() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold10() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown11() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold12() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown13() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown14() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown15() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown16() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown17() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown18() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown19() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown20() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown21() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown22() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown23() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown24() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown25() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown26() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold27() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold28() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown29() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown30() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown31() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold32() {
				PendingCount = PendingCount - 0;
			}

			/// <summary>
			/// PendingCount starts at the int default of 0, so it has to be assigned before the
			/// StepDown calls give a meaningful count.
			/// </summary>
			public LoadCounter() {
			}

			internal void StepDown33() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold34() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold35() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown36() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown37() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown38() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold39() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold40() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold41() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown42() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold43() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold44() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown45() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown46() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown47() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown48() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown49() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown50() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown51() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold52() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown53() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold54() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown55() {
				PendingCount = PendingCount - 1;
			}

			internal void StepDown56() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold57() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold58() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown59() {
				PendingCount = PendingCount - 1;
			}

			internal void Hold60() {
				PendingCount = PendingCount - 0;
			}

			internal void Hold61() {
				PendingCount = PendingCount - 0;
			}

			internal void StepDown62() {
				PendingCount = PendingCount - 1;
			}
		}
	}

	/// <summary>
	/// Every ApplyCharaLook method writes to charas[index] and then calls onComplete. All three
	/// fields must therefore be assigned before any of these methods runs, or the store or the
	/// Invoke throws.
	/// </summary>
	private sealed class FormFaceSetter {
		/// <summary>
		/// Each ApplyCharaLook method sets the form, then the face, then stores the character, and
		/// only then invokes onComplete, so the callback sees a slot that is already filled and
		/// configured. The methods differ only in the arguments they pass to SetForm and SetFace.
		/// </summary>
		internal void ApplyCharaLook01(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook02(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook03(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook04(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook05(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook06(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook07(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook08(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook09(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook10(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook11(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook12(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook13(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook14(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook15(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook16(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook17(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		public FormFaceSetter() {
		}

		internal void ApplyCharaLook18(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook19(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook20(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook21(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook22(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook23(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook24(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook25(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook26(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook27(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook28(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook29(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook30(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook31(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook32(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook33(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook34(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook35(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook36(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook37(StoryChara chara) {
			chara.SetForm(0, true);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook38(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook39(StoryChara chara) {
			chara.SetForm(1, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook40(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook41(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook42(StoryChara chara) {
			chara.SetForm(1, true);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook43(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook44(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(0);
			charas[index] = chara;
			onComplete.Invoke();
		}

		internal void ApplyCharaLook45(StoryChara chara) {
			chara.SetForm(0, false);
			chara.SetFace(1);
			charas[index] = chara;
			onComplete.Invoke();
		}

		/// <summary>
		/// This array receives the configured character at position index. An index outside its
		/// bounds throws before onComplete runs.
		/// </summary>
		internal StoryChara[] charas;

		internal int index;

		/// <summary>
		/// Invoked last by each ApplyCharaLook method. If it is null, the call throws after the
		/// character has already been stored.
		/// </summary>
		internal Action onComplete;
	}

	private sealed partial class BattleFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Set in state 0 to the group for wave 0. Its UnitSkills, EnemyUnitSkills and EnemyCards
		/// decide which cut-ins play.
		/// </summary>
		internal BattleStageData CurrentGroup;

		/// <summary>
		/// Assigned only when the battle type is 0 or 5, to a callback that lowers the shared step.
		/// Keeping it in a field lets the resume in state 5 pass the same callback to
		/// SlideInPlayer.
		/// </summary>
		internal Action SlideInCallback;

		/// <summary>
		/// Called on both exits of the opening: the early exit for a nonzero wave and the normal
		/// end. It must be assigned before the first MoveNext.
		/// </summary>
		internal Action OnFinished;

		/// <summary>
		/// The battle whose wave number, battle data, UI manager and menu this flow reads and
		/// drives. It must be assigned before the first MoveNext.
		/// </summary>
		internal BattleManager Battle2;

		/// <summary>
		/// Every yield in MoveNext sets this to null, so callers only ever wait a frame on it.
		/// </summary>
		internal object Current;

		/// <summary>
		/// While this is true, a yield does not store its next state. The following MoveNext then
		/// finds -1 and returns false.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// 0 starts the opening and 1 to 5 resume it. Any other value, including -1, makes MoveNext
		/// return false.
		/// </summary>
		internal int State;

		/// <summary>
		/// Created in state 0 with Step 1. The same instance is handed to callbacks, so the values
		/// they write are the ones states 3, 4 and 5 test.
		/// </summary>
		private StepCounter stepCounter;

		private CallbackHolder callbacks;

		/// <summary>
		/// The enumerator cannot be rewound through IEnumerator.Reset. Calling this always throws.
		/// </summary>
		public void Reset() {
			throw new NotSupportedException();
		}

		[SpecialName]
		private object GetCurrentValue() {
			return Current;
		}

		/// <summary>
		/// This method and RestartState both set State to -1, which MoveNext treats as finished.
		/// State has to be set to 0 afterwards for the opening to run.
		/// </summary>
		public void ClearState() {
			IsDisposed = false;
			State = -1;
		}

		public void RestartState() {
			IsDisposed = false;
			State = -1;
		}

		public bool MoveNext() {
			// The switch reads the value stored by the previous call: 1 waits for the fade, 2
			// starts the cut-ins, 3 and 4 wait for the player's and the enemy's cut-in, 5 slides.
			uint num = (uint)State;
			// State is cleared before the switch, so a yield taken while IsDisposed is true leaves
			// -1 and ends the flow on the next call.
			State = -1;
			// Lets each resumed state jump into the chain below: 0 player cut-ins, 1 enemy
			// cut-ins, 2 slide-in setup, 3 slide-in loop. Each phase falls through to the next
			// within the same call.
			int phase;
			switch (num) {
				case 0u:
					stepCounter = new StepCounter();
					stepCounter.Owner = this;
					stepCounter.Step = 1;
					// A nonzero wave number ends the flow at once. OnFinished still runs, but the
					// menu activation and back-key unlock at the end are skipped.
					if (Battle2.m_NowWaveNum != 0) {
						OnFinished.Invoke();
						State = -1;
						return false;
					}
					callbacks = new CallbackHolder();
					callbacks.Owner = this;
					callbacks.Step = stepCounter;
					// The opening uses the stage group of the current wave, 0.
					CurrentGroup = Battle2.m_battleData.Waves[0];
					// Set to false before any waiting, and nothing in this flow sets it again, so
					// it stays off through the cut-ins and the slide-in.
					ScreenManager.TouchGuardEnabled = false;
					// IsReady starts true; while the screen fades it is cleared until the fade-in
					// calls back, so case 1 waits for the fade before the cut-ins.
					callbacks.IsReady = true;
					if (ScreenManager.IsFade()) {
						callbacks.IsReady = false;
						ScreenManager.FadeIn(new Action(callbacks.SetReadyAfterWait));
					}

					Current = null;
					if (!IsDisposed) {
						State = 1;
					}
					return true;
				case 1u:
					if (!callbacks.IsReady) {
						// Polls IsReady once a frame.
						Current = null;
						if (!IsDisposed) {
							State = 1;
						}
						return true;
					}

					// Even once the fade has finished, one more frame passes before state 2 starts
					// the cut-ins.
					Current = null;
					if (!IsDisposed) {
						State = 2;
					}
					return true;
				case 2u:
					phase = 0;
					break;
				case 3u:
					// Step starts at 1 and KeepStepAfterCue subtracts 0, so this test reads 1 > 1,
					// which is false. This state therefore moves on to phase 1 at the next call.
					if (stepCounter.Step > 1) {
						Current = null;
						if (!IsDisposed) {
							State = 3;
						}
						return true;
					}
					phase = 1;
					break;
				case 4u:
					// Waits until AdvanceStepAfterEnemySkill takes Step from 1 to 0. For as long
					// as that callback has not fired, this state yields again every frame.
					if (stepCounter.Step > 0) {
						Current = null;
						if (!IsDisposed) {
							State = 4;
						}
						return true;
					}
					phase = 2;
					break;
				case 5u:
					phase = 3;
					break;
				default:
					return false;
			}

			if (phase == 0) {
				// With no player unit skills, control falls through to the enemy check in the same
				// call and no frame is yielded.
				if (CurrentGroup.UnitSkills.Count != 0) {
					// Adds 0, so Step keeps its value. The same holds at the enemy cut-in and the
					// slide-in setup.
					stepCounter.Step = stepCounter.Step + 0;
					Battle2.DirectingUnitSkill(Battle2.m_battleData.FirstWaveEnemies, CurrentGroup.UnitSkills, Battle2.m_CharaCardSprList, new Action(callbacks.KeepStepAfterCue));
					Current = null;
					if (!IsDisposed) {
						State = 3;
					}
					return true;
				}
				phase = 1;
			}

			if (phase == 1) {
				if (CurrentGroup.EnemyUnitSkills.Count != 0) {
					stepCounter.Step = stepCounter.Step + 0;
					// Enemy cards and sprites are taken from the group and the PvP enemy sprite
					// list.
					Battle2.DirectingUnitSkill(CurrentGroup.EnemyCards, CurrentGroup.EnemyUnitSkills, Battle2.m_PvPEnemyCardSprList, new Action(callbacks.AdvanceStepAfterEnemySkill));
					Current = null;
					if (!IsDisposed) {
						State = 4;
					}
					return true;
				}
				phase = 2;
			}

			bool slideNow = false;
			if (phase == 2) {
				// For any other battle type, phase stays 2, the slide-in loop is skipped, and the
				// flow ends in this same call.
				if ((int)Battle2.m_BattleType == 0 || Battle2.m_BattleType == (BattleType)5) {
					Battle2.m_BattleUIMgr.InitMove();
					stepCounter.Step = stepCounter.Step + 0;
					SlideInCallback = new Action(callbacks.LowerStepAfterSlideIn);
					slideNow = true;
					phase = 3;
				}
			}

			if (phase == 3) {
				// The loop repeats SlideInPlayer while stepCounter.Step is above 0 and
				// WaitSkipCheck reports true. If WaitSkipCheck returns false, the method yields a
				// frame and stores state 5.
				while (slideNow || stepCounter.Step > 0) {
					// slideNow forces one SlideInPlayer call even when Step is already 0. For
					// example, after the enemy cut-in leaves Step at 0, the loop makes one call
					// and then ends as soon as WaitSkipCheck returns true. If there were no enemy
					// skills, Step is still 1, so SlideInPlayer is called again on every pass
					// until LowerStepAfterSlideIn brings Step to 0. On a resume from state 5,
					// slideNow is false.
					slideNow = false;
					Battle2.m_BattleUIMgr.SlideInPlayer(SlideInCallback, Battle2.m_IsSkip);
					if (!Battle2.WaitSkipCheck()) {
						Current = null;
						if (!IsDisposed) {
							State = 5;
						}
						return true;
					}
				}
			}

			// Runs on every path that reaches the end of the opening: the battle menu is
			// activated, the back-key lock is cleared, and then OnFinished fires.
			Battle2.m_BattleMenu.ChangeActive(true);
			InputManager.BackKeyEventLock(false);
			OnFinished.Invoke();
			State = -1;
			return false;
		}

		/// <summary>
		/// Both interface Current properties return the same field as GetCurrentValue.
		/// </summary>
		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return Current;
			}
		}

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return Current;
			}
		}

		/// <summary>
		/// A reference type, so MoveNext and CallbackHolder share one counter rather than separate
		/// copies.
		/// </summary>
		private sealed class StepCounter {
			internal BattleFlowEnumerator Owner;

			internal int Step;
		}

		private sealed class CallbackHolder {
			internal BattleFlowEnumerator Owner;

			internal StepCounter Step;

			/// <summary>
			/// Cleared in state 0 while the screen is fading. State 1 holds until SetReadyAfterWait
			/// sets it back to true.
			/// </summary>
			internal bool IsReady;

			/// <summary>
			/// Subtracts 0 and leaves Step unchanged, so the player cut-in does not change what
			/// state 3 tests.
			/// </summary>
			internal void KeepStepAfterCue() {
				Step.Step = Step.Step - 0;
			}

			/// <summary>
			/// Takes Step from 1 to 0, which releases the wait in state 4 and means the slide-in
			/// loop runs only its forced first pass.
			/// </summary>
			internal void AdvanceStepAfterEnemySkill() {
				Step.Step = Step.Step - 1;
			}

			/// <summary>
			/// Lowers Step by one. It can reach -1 when the enemy cut-in has already set it to 0,
			/// and the loop still ends because it tests Step &gt; 0.
			/// </summary>
			internal void LowerStepAfterSlideIn() {
				Step.Step = Step.Step - 1;
			}

			internal void SetReadyAfterWait() {
				IsReady = true;
			}
		}

		/// <summary>
		/// After this call, yields no longer store a next state, so the next MoveNext returns
		/// false.
		/// </summary>
		public void Dispose() {
			IsDisposed = true;
			State = -1;
		}
	}
}
