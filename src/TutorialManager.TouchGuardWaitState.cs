/*
 * Nested helpers that run tutorial steps for TutorialManager. The two context classes focus a
 * middle-size effect on their first argument and then set first-run progress to a battle-start
 * stage. TouchGuardWaitState is a hand-written coroutine: it waits 1.5 seconds, then shows the
 * progress description, whose callback sets progress and hides the touch guard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class BattleSupportContext
	{
		internal void ShowMiddleHintThenSetBattleStartWait()
		{
			this.Owner.FocusTarget(this.Args[0], null, TutorialManager.EffectSize.Middle);
			this.Owner.SetFirstProgress(TutorialManager.TutorialProgress.BattleStartWait, null, true);
		}
	}

	private sealed class CallbackContext
	{
		internal object[] Args;
		internal TutorialManager Owner;

		internal void ShowMiddleHintThenSetBattleStartOK()
		{
			this.Owner.FocusTarget(this.Args[0], null, TutorialManager.EffectSize.Middle);
			this.Owner.SetFirstProgress(TutorialManager.TutorialProgress.BattleStartOK, null, true);
		}
	}

	private sealed partial class TouchGuardWaitState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal TutorialManager Owner;
		internal object Current;
		internal bool Interrupted;
		/// <summary>
		/// The next step to run: 0 starts the wait, 1 shows the description, and -1 means finished
		/// or running.
		/// </summary>
		internal int State;

		[System.Diagnostics.DebuggerHidden]
		public TouchGuardWaitState()
		{
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		internal void SetBattleResultMissionThenHideGuard()
		{
			this.Owner.SetFirstProgress(TutorialManager.TutorialProgress.BattleResultMission, null, true);
			this.Owner.HideTouchGuard();
		}

		public bool MoveNext()
		{
			int currentState = this.State;
			// State is reset to -1 before the switch, so any unexpected or repeated call falls
			// through and returns false.
			this.State = -1;
			switch (currentState)
			{
			case 0:
				this.Current = new WaitForSeconds(1.5f);
				// If Interrupted is set, State stays -1, so the next MoveNext ends the coroutine
				// without showing the description.
				if (!this.Interrupted)
				{
					this.State = 1;
				}
				return true;
			case 1:
				// Progress moves to BattleResultMission and the guard hides only when the
				// description invokes this callback.
				this.Owner.ShowProgressDescription(new Action(this.SetBattleResultMissionThenHideGuard));
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// The sequence cannot be restarted; a new instance is needed.
			throw new NotSupportedException();
		}
	}
}
