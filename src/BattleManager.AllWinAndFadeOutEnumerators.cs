/*
 * Runs a battle's all-win sequence as a hand-written coroutine that Unity advances through
 * MoveNext. It first yields two owner coroutines, one moving the enemy UI out and then one moving
 * it back in. It then starts an AllWin cut-in and polls each frame until that cut-in's callback
 * clears a wait flag, and finally invokes OnComplete. The nested context object holds the flag so
 * the cut-in manager's callback can end the wait. The second enumerator has the same interface
 * shape and finishes on its first step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private sealed partial class AllWinEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal BattleManager owner;

		internal bool IsStoryCutIn;

		internal Action OnComplete;

		internal Hashtable CutInParams;

		private object current;

		private bool IsDisposing;

		/// <summary>
		/// Step to resume at: 0 at the start, 1 and 2 after each UI coroutine, 3 while waiting on
		/// the cut-in, and -1 once finished or disposed.
		/// </summary>
		private int state;

		private BattlePlayer player;

		private BattleManager.AllWinEnumerator.CutInContext context;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.IsDisposing = true;
			this.state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			int currentState = this.state;
			// Cleared to -1 first, so any path that picks no next step ends the iteration, and a
			// Dispose during a step keeps it ended.
			this.state = -1;
			switch (currentState)
			{
			case 0:
				this.context = new BattleManager.AllWinEnumerator.CutInContext();
				this.context.Enumerator = this;
				GameTime.TimeScale = 1f;
				// Yielding the Coroutine handle makes Unity resume this enumerator only after
				// NextMoveUIOutEnemy has completed.
				this.current = this.owner.StartCoroutine(this.owner.NextMoveUIOutEnemy());
				if (!this.IsDisposing)
				{
					this.state = 1;
				}
				return true;
			case 1:
				this.current = this.owner.StartCoroutine(this.owner.NextMoveUIInEnemy());
				if (!this.IsDisposing)
				{
					this.state = 2;
				}
				return true;
			case 2:
				// Precondition: the acting character must be a BattlePlayer, because the as-cast
				// yields null for any other type.
				this.player = (this.owner.m_NowActChara as BattlePlayer);
				// Set before StartCutIn so that a callback firing right away is not overwritten.
				this.context.IsWaiting = true;
				this.CutInParams = new Hashtable();
				if (this.IsStoryCutIn)
				{
					this.CutInParams.Add("chara", this.player.GetStoryChara());
				}
				else
				{
					this.CutInParams.Add("chara", null);
				}
				this.CutInParams.Add("chara_form", this.player.GetForm());
				this.CutInParams.Add("chara_face", this.player.GetFace());
				this.CutInParams.Add("charaID", this.player.CharaId);
				// skip is true only for story cut-ins, which are also the only case that passes a
				// character under chara.
				this.CutInParams.Add("skip", this.IsStoryCutIn);
				SoundManager.PlayJingle(2u);
				SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.AllWin, this.CutInParams, new Action(this.context.ClearFlag25));
				// Yielding null resumes on the next frame, so state 3 checks the flag once per
				// frame.
				this.current = null;
				if (!this.IsDisposing)
				{
					this.state = 3;
				}
				return true;
			case 3:
				if (this.context.IsWaiting)
				{
					this.current = null;
					if (!this.IsDisposing)
					{
						this.state = 3;
					}
					return true;
				}
				// OnComplete must be assigned before the coroutine starts; it runs once, and then
				// MoveNext returns false.
				this.OnComplete();
				this.state = -1;
				break;
			}
			return false;
		}

		private sealed class CutInContext
		{
			internal bool IsWaiting;

			internal BattleManager.AllWinEnumerator Enumerator;

			public CutInContext()
			{
			}

			internal void ClearFlag25()
			{
				// Passed to StartCutIn as the completion callback; clearing the flag ends the
				// polling in state 3.
				this.IsWaiting = false;
			}
		}
	}

	private sealed partial class FadeOutCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal BattleManager Owner;

		internal object CurrentValue;

		internal bool IsDisposing;

		internal int StateIndex;

		private BattleManager.FadeOutCoroutine.FadeOutEnemyContext fadeContext;

		[DebuggerHidden]
		public FadeOutCoroutine()
		{
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.IsDisposing = true;
			this.StateIndex = -1;
		}

		public bool MoveNext()
		{
			// Nothing starts this routine (FadeOutEnemyUI is the live one); it ends at once.
			this.StateIndex = -1;
			return false;
		}

		private sealed class FadeOutEnemyContext
		{
		}
	}
}
