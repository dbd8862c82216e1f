/*
 * Closes the popup in two steps driven by MoveNext: the first turns off scroll sound listening and
 * the touch guard, plays a sound and yields null, and the next call stops any running normal or
 * decision coroutine before calling NotDestroyClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{
	private sealed partial class CloseRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal PopupGachaDisChargeList Owner;
		internal object Current;
		internal bool IsDisposed;
		internal int State;

		public bool MoveNext()
		{
			int state = State;
			// State is set to -1 before the switch, so any unknown state, or a call after
			// finishing, returns false.
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_ScrollRectSe.IsListening = false;
				ScreenManager.TouchGuardEnabled = false;
				SoundManager.PlaySE(6u, false);
				Current = null;
				// If disposed, State stays -1, so the second step never runs.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Owner.normalRoutine != null)
				{
					Owner.StopCoroutine(Owner.normalRoutine);
					Owner.normalRoutine = null;
				}
				if (Owner.decisionRoutine != null)
				{
					Owner.StopCoroutine(Owner.decisionRoutine);
					Owner.decisionRoutine = null;
				}
				Owner.NotDestroyClose();
				break;
			}
			return false;
		}

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
