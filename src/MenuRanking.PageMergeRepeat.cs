/*
 * Handles ranking responses for the ranking menu's item context. Each Handle method wraps the raw
 * response in a RankingData and merges it into the owning menu's m_UserDataList through
 * CombineList. It then records where this context's Card now sits and rebuilds m_List with the new
 * count, the m_ListItem template and OnUpdate. The list call also gets a deferred delegate that
 * runs one RankingClosure action, and DispUpdate is called last. The Raise methods all do the same
 * thing: they invoke the owner's CompletionCallback if one is set. Every path reaches the menu
 * through the Owner.owner chain, so Owner must be assigned before any method here runs.
 */
using System;
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
	private sealed partial class RankingResponseHandler
	{
		private sealed partial class ItemCallbackContext
		{
			/// <summary>
			/// Calls CombineList with false and rebuilds through NPHOIMEMNOH with a trailing false;
			/// the deferred delegate calls HideItemNoReinit. The Handle methods differ only in four
			/// choices: the CombineList flag, which m_List method they call, which closure method
			/// the delegate runs, and the final bool.
			/// </summary>
			internal void HandleFirstPageAppend(object response)
			{
				// A new closure is made for each response, so every deferred delegate keeps its
				// own Owner, handler and Index, and responses handled earlier are not overwritten
				// by later ones.
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				// The response stays typed as object here, and RankingData's constructor does the
				// interpretation; CombineList receives only the wrapped form.
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				// The lookup must follow CombineList so the index reflects the merged list. For
				// example, if the merge leaves 25 entries with Card sixth, Index becomes 5.
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				// Count is read after the merge, so the list is sized to the combined data. The
				// delegate captures the closure variable rather than copying its fields, and Index
				// is already set, so the delegate sees the final Index whenever m_List runs it.
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.HideItemNoReinit();
				}, false);
				// DispUpdate runs only after the data merge and the list rebuild have both been
				// issued, so it works from the updated state.
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// The null check makes this a no-op when the owner has no CompletionCallback, instead
			/// of throwing; every Raise method in this class has this same body.
			/// </summary>
			internal void RaiseChanged()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with false, rebuilds through MKNGMHFFEKN with a trailing false, and defers
			/// RemoveAtAndRefresh, which depends on the Index captured just before.
			/// </summary>
			internal void HandleFirstPageReplace(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.RemoveAtAndRefresh();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Merges with true, rebuilds through EJNKKDMINFO with a trailing false, and defers
			/// ClearItemAndSetReinit.
			/// </summary>
			internal void HandleNextPageAppend(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.EJNKKDMINFO(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemAndSetReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Invokes the same shared callback as RaiseChanged, so a listener cannot tell which
			/// Raise method fired.
			/// </summary>
			internal void RaiseUpdated()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseRefreshed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with true and calls OPKOBFGMOON with a trailing true, deferring
			/// ReplaceItemNoReinit.
			/// </summary>
			internal void HandleNextPageInsert(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ReplaceItemNoReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Merges with true, rebuilds through LNMHEMHDFDA with a trailing false, and defers
			/// ClearItemNoReinitB.
			/// </summary>
			internal void HandleNextPageMerge(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.LNMHEMHDFDA(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemNoReinitB();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseSelected()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseReset()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseClosed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Despite the FirstPage name, this shares EJNKKDMINFO with HandleNextPageAppend; it
			/// differs by passing false to CombineList and deferring ReplaceItemNoReinit.
			/// </summary>
			internal void HandleFirstPageMerge(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.EJNKKDMINFO(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ReplaceItemNoReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseOpened()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with true, rebuilds through NPHOIMEMNOH with a trailing true, and defers
			/// MoveItemNoReinit.
			/// </summary>
			internal void HandleSecondPageInsert(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.MoveItemNoReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseDeleted()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with true, rebuilds through LNMHEMHDFDA, and defers ClearItemSetReinitB. Only
			/// the closure call separates it from HandleNextPageMerge.
			/// </summary>
			internal void HandleRankingUpdate(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.LNMHEMHDFDA(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemSetReinitB();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Has the same CombineList flag, list method and trailing bool as
			/// HandleFirstPageAppend; only the deferred action differs, ClearItemNoReinitB here.
			/// </summary>
			internal void HandleFirstPageLoad(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemNoReinitB();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// This is the only handler that rebuilds through m_List.Init instead of one of the
			/// other list methods. It merges with true and defers RemoveItemAndClearReinit.
			/// </summary>
			internal void HandleRankingReset(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.Init(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.RemoveItemAndClearReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Merges with false, rebuilds through LNMHEMHDFDA with a trailing false, and defers
			/// ClearItemNoReinit.
			/// </summary>
			internal void HandleRankingSwap(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.LNMHEMHDFDA(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemNoReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// This is the only handler that uses BDFOEAIJGGH. It merges with true and defers
			/// ClearItemAndSetReinit with a trailing false.
			/// </summary>
			internal void HandleNextPageReplace(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.BDFOEAIJGGH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemAndSetReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Despite the NextPage name, this passes false to CombineList. It rebuilds through
			/// MKNGMHFFEKN with a trailing true and defers MoveItemNoReinit.
			/// </summary>
			internal void HandleNextPageInit(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.MoveItemNoReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Merges with true, rebuilds through OPKOBFGMOON with a trailing false, and defers
			/// ClearItemNoReinitB.
			/// </summary>
			internal void HandleRankingAppendTail(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemNoReinitB();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseSorted()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Matches HandleFirstPageReplace in flag, list method and deferred RemoveAtAndRefresh.
			/// It differs only in passing true as the final argument.
			/// </summary>
			internal void HandleRankingInsertTail(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.RemoveAtAndRefresh();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseFiltered()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with false, rebuilds through LNMHEMHDFDA, and defers ClearItemSetReinit.
			/// </summary>
			internal void HandleRankingPrepend(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.LNMHEMHDFDA(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemSetReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseLoaded()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with true and rebuilds through EJNKKDMINFO with a trailing false, deferring
			/// ClearItemSetReinit.
			/// </summary>
			internal void HandleSecondPageReplace(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.EJNKKDMINFO(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemSetReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Merges with false, rebuilds through OPKOBFGMOON with a trailing true, and defers
			/// MoveItemNoReinit.
			/// </summary>
			internal void HandleRankingSort(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.MoveItemNoReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseSaved()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseCleared()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseMoved()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with true, rebuilds through OPKOBFGMOON with a trailing false, and defers
			/// ReplaceItemNoReinit. Only the final bool separates it from HandleNextPageInsert.
			/// </summary>
			internal void HandleRankingFilter(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(true, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ReplaceItemNoReinit();
				}, false);
				this.Owner.owner.DispUpdate();
			}

			internal void RaiseResized()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseShown()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseHidden()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseEnabled()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseDisabled()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// This is the only handler that uses PEIKPNFGNIB. It merges with false, passes true as
			/// the final argument and defers MoveItemNoReinit.
			/// </summary>
			internal void HandleRankingPrepare(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.PEIKPNFGNIB(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.MoveItemNoReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			internal void RaisePaged()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			internal void RaiseFlushed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}

			/// <summary>
			/// Merges with false, rebuilds through MKNGMHFFEKN with a trailing true, and defers
			/// ClearItemSetReinit.
			/// </summary>
			internal void HandleRankingClear(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				// Because Index was read after the false-flag merge, ClearItemSetReinit acts on
				// Card's position in the combined list, not its position before this response.
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemSetReinit();
				}, true);
				this.Owner.owner.DispUpdate();
			}

			/// <summary>
			/// Has the same flag, list method, trailing bool and deferred ClearItemNoReinitB as
			/// HandleFirstPageLoad, so the two behave alike for the same response.
			/// </summary>
			internal void HandleRankingRefresh(object response)
			{
				RankingClosure closure = new RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData obj = new RankingData(response);
				// With false passed here, as in the other false-flag handlers, any difference from
				// a true merge comes from CombineList itself, not from this class.
				this.Owner.owner.CombineList(false, obj);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new Action<int, GameObject>(this.Owner.owner.OnUpdate), delegate()
				{
					closure.ClearItemNoReinitB();
				}, false);
				this.Owner.owner.DispUpdate();
			}
		}
	}
}
