/*
 * Plays the gacha reveal as a coroutine-style enumerator: each MoveNext call runs one step,
 * playing sound effects and yielding a WaitForSeconds until the owner's finishing routine is
 * started. The State field picks the step. Dispose sets Disposed, which stops any later step from
 * advancing. EndState is an enumerator that ends on its first MoveNext and yields nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class GachaRevealSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// A value of 5 takes the longer path 0→1→2→3→4→6 and finishes through a voice callback.
		/// Any other value takes 0→1→2→5→6→7.
		/// </summary>
		internal int ResultIndex;

		internal GachaResultAnimation Owner;

		internal object CurrentValue;

		internal bool Disposed;

		/// <summary>
		/// -1 means finished or disposed, and MoveNext then falls to the default case and returns
		/// false.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Voice end for the ultra rare: the wipe starts and the closing routine runs.
		/// </summary>
		private void PlayEnterAndStartRoutineG()
		{
			// The wipe flag is set before the finishing routine starts, and that routine is stored
			// in finishCoroutine on the owner.
			Owner.m_GachaResultAnimator.SetBool(GachaResultAnimation.ultraWipeStartTrigger, true);
			Owner.finishCoroutine = Owner.Problem_69();
			Owner.StartCoroutine(Owner.finishCoroutine);
		}

		public bool MoveNext()
		{
			int step = State;
			// State is cleared before the step runs, so a step that sets no next state, or runs
			// after Dispose, leaves the sequence ended.
			State = -1;
			switch (step)
			{
				case 0:
					CurrentValue = new WaitForSeconds(1.2f);
					if (!Disposed)
					{
						State = 1;
					}
					return true;
				case 1:
					SoundManager.PlaySE(1010u, false);
					CurrentValue = new WaitForSeconds(1.6f);
					if (!Disposed)
					{
						State = 2;
					}
					return true;
				case 2:
					SoundManager.PlaySE(1011u, false);
					SoundManager.PlaySE(1012u, false);
					if (ResultIndex == 5)
					{
						CurrentValue = new WaitForSeconds(0.5f);
						if (!Disposed)
						{
							State = 3;
						}
						return true;
					}
					// Total waits on this path before case 7 are 1.2+1.6+1+1.8+1.9 = 7.5 seconds.
					CurrentValue = new WaitForSeconds(1f);
					if (!Disposed)
					{
						State = 5;
					}
					return true;
				case 3:
					SoundManager.PlaySE(1013u, false);
					CurrentValue = new WaitForSeconds(1f);
					if (!Disposed)
					{
						State = 4;
					}
					return true;
				case 4:
				case 5:
					CurrentValue = new WaitForSeconds(1.8f);
					if (!Disposed)
					{
						State = 6;
					}
					return true;
				case 6:
					SoundManager.PlaySE(1014u, false);
					if (ResultIndex == 5)
					{
						// Ends the sequence right away and leaves the finishing step to the voice
						// callback, after about 6.1 seconds of waits.
						SoundManager.PlayVoiceName(Owner.voiceId, new SoundManager.VoiceCallback(PlayEnterAndStartRoutineG));
						State = -1;
						return false;
					}
					CurrentValue = new WaitForSeconds(1.9f);
					if (!Disposed)
					{
						State = 7;
					}
					return true;
				case 7:
					Owner.finishCoroutine = Owner.Problem_69();
					Owner.StartCoroutine(Owner.finishCoroutine);
					State = -1;
					return false;
				default:
					return false;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			Disposed = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// The sequence cannot be rewound, so a replay needs a new instance.
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}
	}

	private sealed partial class EndState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object CurrentValue;

		internal bool Disposed;

		internal int State;

		public bool MoveNext()
		{
			// Returns false on the first call without setting CurrentValue.
			State = -1;
			return false;
		}

		public void Dispose()
		{
			Disposed = true;
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}
	}
}
