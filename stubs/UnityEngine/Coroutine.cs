// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal string methodName;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waiting;
		private float resumeAt;
		internal bool done;
		internal bool atEndOfFrame;
		internal int startFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			root = routine;
			stack.Push(routine);
			startFrame = Time.frameCount;
		}

		internal void Stop()
		{
			done = true;
			EngineHost.RemoveRoutine(this);
		}

		private bool Ready()
		{
			switch (waiting)
			{
				case null: return true;
				case WaitForSeconds w: return Time.time >= resumeAt;
				case CustomYieldInstruction c: return !c.keepWaiting;
				case Coroutine c: return c.done;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		internal void Resume()
		{
			if (done) return;
			if (owner == null || owner.destroyed || !owner.gameObject.Live) { Stop(); return; }
			if (!Ready()) return;
			Step();
		}

		internal void Step()
		{
			atEndOfFrame = false;
			waiting = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				waiting = y;
				if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
				else if (y is WaitForEndOfFrame) atEndOfFrame = true;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// An operation counts as done from the start unless doneWhen is replaced; Unity's
		/// operations finish only when their work does.
		/// </summary>
		internal Func<bool> doneWhen = () => true;
		internal Action onActivate;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; internal set; }
		public bool isDone { get { return doneWhen(); } }
		public event Action<AsyncOperation> completed;
		internal void Complete() { progress = 1f; completed?.Invoke(this); }
	}
}
