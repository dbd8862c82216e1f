/*
 * Walks the groups and their emissions one at a time. For each emission it starts a thumbnail-load
 * coroutine and yields it, so the caller waits before moving to the next. MoveNext keeps its place
 * in State plus the GroupCursor and InnerState objects, and writes the current row and column into
 * the owner's decisionCursor. GroupState holds the next decisionItems slot, which each load
 * callback fills and then advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupGachaDisChargeList : PopupBase {
	private sealed partial class CoroutineIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		private PopupGachaDisChargeList.CoroutineIterator.GroupState groupState;
		private PopupGachaDisChargeList.CoroutineIterator.GroupCursor GroupPosition;
		private PopupGachaDisChargeList.CoroutineIterator.InnerState ItemScope;
		internal System.Collections.Generic.List<GachaTable> Groups;
		internal int StartGroup;
		internal int StartGroupIndex;
		internal int ResumeItem;
		internal PopupGachaDisChargeList Owner;
		internal object CurrentResult;
		internal bool IsDisposed;
		internal int State;
		object System.Collections.IEnumerator.Current {
			get {
				return CurrentResult;
			}
		}
		public void Reset() {
			throw new System.NotSupportedException();
		}
		public bool MoveNext() {
			int state = State;
			// State is set to -1 before any work, so a finished iterator returns false on later
			// calls; only a yield sets it back to 1.
			State = -1;
			switch (state) {
			case 0:
				groupState = new PopupGachaDisChargeList.CoroutineIterator.GroupState();
				groupState.Groups = Groups;
				groupState.ItemIndexBase = StartGroup;
				GroupPosition = new PopupGachaDisChargeList.CoroutineIterator.GroupCursor();
				GroupPosition.Loader = this;
				GroupPosition.GroupIndex = StartGroupIndex;
				break;
			// Resuming after a yield moves to the next emission of the same group and skips the
			// group setup below.
			case 1:
				ItemScope.ItemIndex = ItemScope.ItemIndex + 1;
				break;
			default:
				return false;
			}
			bool resuming = state == 1;
			while (true) {
				if (!resuming) {
					if (GroupPosition.GroupIndex >= groupState.Groups.Count) {
						return false;
					}
					Owner.decisionCursor.Row = GroupPosition.GroupIndex;
					ItemScope = new PopupGachaDisChargeList.CoroutineIterator.InnerState();
					ItemScope.Loader = this;
					ItemScope.Context = groupState;
					ItemScope.Cursor = GroupPosition;
					// ResumeItem sets the first emission only for the start group, because it is
					// reset to 0 once a group runs out. For example, counts [2,1] with
					// StartGroupIndex 0 and ResumeItem 1 yield group 0 item 1, then group 1 item
					// 0, then end.
					ItemScope.ItemIndex = ResumeItem;
				}
				resuming = false;
				if (ItemScope.ItemIndex < groupState.Groups[GroupPosition.GroupIndex].Emissions.Count) {
					Owner.decisionCursor.Column = ItemScope.ItemIndex;
					CurrentResult = Owner.StartCoroutine(SpriteLoader.LoadCardThum(groupState.Groups[GroupPosition.GroupIndex].Emissions[ItemScope.ItemIndex].RewardTypeValue, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(ItemScope.BindRewardIconAdvance09)));
					// After Dispose, State stays -1, so the next MoveNext returns false.
					if (!IsDisposed) {
						State = 1;
					}
					return true;
				}
				ResumeItem = 0;
				GroupPosition.GroupIndex = GroupPosition.GroupIndex + 1;
			}
		}
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose() {
			IsDisposed = true;
			State = -1;
		}
		object System.Collections.Generic.IEnumerator<object>.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return CurrentResult;
			}
		}
		private sealed class GroupState {
			internal int ItemIndexBase;
			internal System.Collections.Generic.List<GachaTable> Groups;
			public GroupState() {
			}
		}
		private sealed class GroupCursor {
			internal int GroupIndex;
			internal PopupGachaDisChargeList.CoroutineIterator Loader;
			public GroupCursor() {
			}
		}
		private sealed partial class InnerState {
			internal int ItemIndex;
			internal PopupGachaDisChargeList.CoroutineIterator Loader;
			internal PopupGachaDisChargeList.CoroutineIterator.GroupState Context;
			internal PopupGachaDisChargeList.CoroutineIterator.GroupCursor Cursor;

			/// <summary>
			/// Puts the loaded thumbnail on the guaranteed row it belongs to and moves the row
			/// counter on; the resource is kept for release on close.
			/// </summary>
			internal void BindRewardIconAdvance09(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
				Loader.Owner.resourceIds.Add(key);
				// The slot comes from the shared ItemIndexBase, which starts at StartGroup and
				// moves on once per callback.
				Loader.Owner.decisionItems[Context.ItemIndexBase].SetThumnail(sprite, Context.Groups[Cursor.GroupIndex].Emissions[ItemIndex].RewardTypeValue);
				Loader.Owner.decisionCursor.Depth = Context.ItemIndexBase;
				Context.ItemIndexBase = Context.ItemIndexBase + 1;
			}
		}
	}
}
