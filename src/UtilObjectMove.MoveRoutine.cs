/*
 * Moves the owner's GameObject in local space from StartPosition toward TargetPosition, driven as
 * a coroutine enumerator. The first MoveNext activates the object and starts a tween coroutine on
 * the owner, passing Duration and a per-frame callback that writes the interpolated position. It
 * records that coroutine in m_nowCol and yields it. When IsLooping is false, the next MoveNext,
 * reached after the yielded coroutine finishes, invokes OnComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class UtilObjectMove : MonoBehaviour {

	private sealed partial class MoveRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal Vector3 TargetPosition;

		internal Vector3 StartPosition;

		internal float Duration;

		internal Coroutine TweenCoroutine;

		internal Action OnComplete;

		internal UtilObjectMove Owner;

		internal object CurrentValue;

		internal bool IsLooping;

		internal int State;

		private UtilObjectMove.MoveRoutine.MoveClosure ActiveStep;

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// Setting -1 before the switch makes any repeated or unknown state end the enumeration
			// with false.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.ActiveStep = new UtilObjectMove.MoveRoutine.MoveClosure();
				this.ActiveStep.Owner = this;
				this.ActiveStep.StartPosition = this.StartPosition;
				this.Owner.gameObject.SetActive(true);
				// Offset is the full displacement; for example, start (0,0,0) and target (10,0,0)
				// give (10,0,0).
				this.ActiveStep.Offset = this.TargetPosition - this.ActiveStep.StartPosition;
				this.TweenCoroutine = this.Owner.StartCoroutine(TweenHelper.BFKDLNKGAFD(this.Duration, new Action<float>(this.ActiveStep.ApplyTweenFrame22), null));
				this.Owner.m_nowCol.Add(this.TweenCoroutine);
				this.CurrentValue = this.TweenCoroutine;
				// With IsLooping true, State stays -1, so the next MoveNext returns false and
				// OnComplete is never called.
				if (!this.IsLooping)
				{
					this.State = 1;
					return true;
				}
				return true;
			case 1u:
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				this.State = -1;
				break;
			}
			return false;
		}

		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// Rewinding is not supported, so a new instance is needed to run the move again.
			throw new NotSupportedException();
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public MoveRoutine()
		{
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			// After disposal, MoveNext matches no case and returns false.
			this.State = -1;
		}

		private sealed class MoveClosure
		{
			internal UtilObjectMove.MoveRoutine Owner;

			internal Vector3 StartPosition;

			internal Vector3 Offset;

			internal void ApplyTweenFrame22(float t)
			{
				// With the example offset, t = 0.5 places the object at (5,0,0).
				this.Owner.Owner.transform.localPosition = this.StartPosition + this.Offset * t;
			}
		}
	}
}
