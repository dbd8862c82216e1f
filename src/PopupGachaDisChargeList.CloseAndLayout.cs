/*
 * Closes the discharge list as a two-step iterator. The first step mutes scroll sounds, raises the
 * touch guard and plays a sound. The second step stops any normal or decision coroutine and closes
 * without destroying the popup.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

#endregion

/// <summary>
///     放出画面.
/// </summary>
public partial class PopupGachaDisChargeList : PopupBase
{
	private sealed partial class CloseRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext77()
		{
			int state = State;
			// Resetting to -1 first means any unmatched state returns false.
			State = -1;
			switch (state)
			{
				case 0:
					Owner.m_ScrollRectSe.IsListening = false;
					ScreenManager.TouchGuardEnabled = true;
					SoundManager.PlaySE(0u, false);
					Current = null;
					// Once disposed, the state stays -1, so the next MoveNext77 ends without
					// closing.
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

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get { return Current; }
		}

		public void Dispose69()
		{
			IsDisposed = true;
			State = -1;
		}

		public void Reset77()
		{
			IsDisposed = false;
			State = -1;
		}
	}

	private enum DisplayKind
	{
		Normal,
		Decision
	}

	private struct ListLayout
	{
		public int Row;
		public int Column;
		public int Depth;
	}
}
