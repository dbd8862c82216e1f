/*
 * Loads event ranking pages into the owning menu. Each load handler parses the response into
 * RankingData, filters and appends the entries to the owner's m_UserDataList and starts card
 * resource loading. If selection index 0 still has a matched Card, it sends a follow-up request
 * whose start value lies APIRANKINGNUM ranks before the first loaded entry; otherwise it builds
 * the list at once. The follow-up response reaches one of ItemCallbackContext's On... methods.
 * That method merges the page with CombineList, finds the Card's new position, hands it to a
 * RankingClosure as the list's completion action and refreshes the display.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// イベントランキング
/// </summary>
public partial class MenuRanking : BaseMenu
{
	private sealed partial class RankingResponseHandler
	{
		/// <summary>
		/// The new RankingData replaces owner.m_Data before anything else is read, so every later
		/// lookup in this method sees only this response. A fresh context is made per call, so a
		/// Card matched here travels with this load's follow-up request and cannot be overwritten
		/// by another load.
		/// </summary>
		internal void OnEventPointsLoaded(object response)
		{
			MenuRanking.RankingResponseHandler.ItemCallbackContext context = new MenuRanking.RankingResponseHandler.ItemCallbackContext();
			// The context needs the handler to reach owner, requestParams and CompletionCallback
			// from its callbacks.
			context.Owner = this;
			this.owner.m_Data = new RankingData(response);
			context.Card = null;
			// The search runs only for selection index 0 and only when JIIFBLCECEB() has more than
			// one element. With an empty or single-element list, Card stays null and the index is
			// left unchanged.
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_Data.JIIFBLCECEB().Count > 1)
			{
				for (int i = 0; i < this.owner.m_Data.GPJLHDMPCKK().Count; i++)
				{
					// The first position whose GetRecordIdValue() equals IOOJKLFPMBK() is used to
					// take the entry at the same position in ENMIFOOMMDI(). The break keeps that
					// first match when ids repeat.
					if (this.owner.m_Data.IOOJKLFPMBK() == this.owner.m_Data.GPJLHDMPCKK()[i].GetRecordIdValue())
					{
						context.Card = this.owner.m_Data.ENMIFOOMMDI()[i];
						break;
					}
				}
				if (context.Card == null)
				{
					this.owner.m_NowSelectIndex = 1;
				}
			}
			// Only entries kept by RemoveOutOgRange are appended and loaded. Entries already in
			// m_UserDataList stay, so repeated loads accumulate rather than replace.
			List<RaidRankingEntry> range = this.owner.RemoveOutOgRange(this.owner.m_Data.GPJLHDMPCKK());
			this.owner.m_UserDataList.AddRange(range.ToArray());
			// The coroutine runs over later frames, so the list below is built without waiting for
			// the card resources.
			this.owner.StartCoroutine(this.owner.CardResourceLoad(range));
			// This re-reads m_NowSelectIndex, which the search above may have set to 1. In that
			// case no follow-up request is sent and the list is built straight away. An empty
			// m_UserDataList also skips the request, since entry 0 would not exist.
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_UserDataList.Count > 0)
			{
				this.owner.m_IsReInit = false;
				this.requestParams["AA630A"] = this.owner.m_EventId;
				// The start value is computed as first rank minus APIRANKINGNUM. The comparison is
				// done in signed long, so a first rank below APIRANKINGNUM gives a negative
				// difference instead of wrapping. For a first rank of 150 and an APIRANKINGNUM of
				// 100, the candidate is 50. If 50 is below the sort's EIMHHAHBLKN(), ACGJFBECODO
				// is sent instead; otherwise 50 is sent.
				this.requestParams["battle_result_eventpoint_title"] = (long)(((long)this.owner.m_UserDataList[0].GetRank() - MenuRanking.APIRANKINGNUM < (long)this.owner.GetNowSort().EIMHHAHBLKN()) ? ((ulong)this.owner.GetNowSort().ACGJFBECODO) : (this.owner.m_UserDataList[0].GetRank() - (ulong)MenuRanking.APIRANKINGNUM));
				// The endpoint is chosen by using m_Type as an index into API_NAME. The response
				// goes to this same context, so the merge can find the matched Card. Returning
				// here leaves the list unbuilt until that callback runs.
				Api.Request(MenuRanking.API_NAME[(int)this.owner.m_Type], this.requestParams, new System.Action<object>(context.OnMergeSortedSkipped), null);
				return;
			}
			// This is reached when no follow-up request was sent. The list is sized to everything
			// accumulated so far and gets OnUpdate as its per-item callback.
			this.owner.m_List.PEIKPNFGNIB(this.owner.m_UserDataList.Count, this.owner.m_ListItem, new System.Action<int, GameObject>(this.owner.OnUpdate), new System.Action(context.RaisePaged), true);
			this.owner.DispUpdate();
		}

		/// <summary>
		/// This mirrors OnEventPointsLoaded but draws on different RankingData members and request
		/// keys. It also hands its follow-up response to AddAndInitAppend and its list completion
		/// to InvokeOnLayoutDone.
		/// </summary>
		internal void OnBorderCountLoaded(object response)
		{
			MenuRanking.RankingResponseHandler.ItemCallbackContext context = new MenuRanking.RankingResponseHandler.ItemCallbackContext();
			context.Owner = this;
			this.owner.m_Data = new RankingData(response);
			context.Card = null;
			// The search is gated on ADHOLHNNCFK() holding more than one element. It walks
			// ENMIFOOMMDI()'s length, compares MALOBPNDDHP() with JIIFBLCECEB()[i].GetRecordId()
			// and takes the matched position from GPJLHDMPCKK().
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_Data.ADHOLHNNCFK().Count > 1)
			{
				for (int i = 0; i < this.owner.m_Data.ENMIFOOMMDI().Count; i++)
				{
					if (this.owner.m_Data.MALOBPNDDHP() == this.owner.m_Data.JIIFBLCECEB()[i].GetRecordId())
					{
						context.Card = this.owner.m_Data.GPJLHDMPCKK()[i];
						break;
					}
				}
				// When no match is found there is nothing to centre on, so the selection moves
				// to the next tab.
				if (context.Card == null)
				{
					this.owner.m_NowSelectIndex = 1;
				}
			}
			// FCOHGCIGBDB() supplies the entries here, filtered by RemoveOutOgRange before they
			// are appended and their card resources loaded.
			List<RaidRankingEntry> range = this.owner.RemoveOutOgRange(this.owner.m_Data.FCOHGCIGBDB());
			this.owner.m_UserDataList.AddRange(range.ToArray());
			this.owner.StartCoroutine(this.owner.CardResourceLoad(range));
			// As in OnEventPointsLoaded, setting m_NowSelectIndex to 1 above or an empty list
			// means no follow-up request is sent.
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_UserDataList.Count > 0)
			{
				this.owner.m_IsReInit = false;
				this.requestParams["iconType"] = this.owner.m_EventId;
				// The start rule is the same as for event points, but it reads Rank for the signed
				// comparison and GetRankValue() for the unsigned result, with GDCLBBNBOLB() as the
				// fallback. For a first rank of 30 and an APIRANKINGNUM of 100, the difference is
				// -70, so GDCLBBNBOLB() is sent.
				this.requestParams["border_count"] = (long)(((long)this.owner.m_UserDataList[0].Rank - MenuRanking.APIRANKINGNUM < (long)this.owner.GetNowSort().EIMHHAHBLKN()) ? ((ulong)this.owner.GetNowSort().GDCLBBNBOLB()) : (this.owner.m_UserDataList[0].GetRankValue() - (ulong)MenuRanking.APIRANKINGNUM));
				Api.Request(MenuRanking.API_NAME[(int)this.owner.m_Type], this.requestParams, new System.Action<object>(context.AddAndInitAppend), null);
				return;
			}
			// The list is built with the accumulated count, and InvokeOnLayoutDone forwards its
			// completion to CompletionCallback.
			this.owner.m_List.Init(this.owner.m_UserDataList.Count, this.owner.m_ListItem, new System.Action<int, GameObject>(this.owner.OnUpdate), new System.Action(context.InvokeOnLayoutDone), true);
			this.owner.DispUpdate();
		}
		
		private sealed partial class ItemCallbackContext
		{
			/// <summary>
			/// This is null when no record matched or the search was skipped. The merge handlers
			/// then look up a null entry.
			/// </summary>
			internal RaidRankingEntry Card;
			
			internal MenuRanking.RankingResponseHandler Owner;
			
			/// <summary>
			/// The handler's CompletionCallback is optional. The null check keeps an unset callback
			/// from throwing when the list finishes.
			/// </summary>
			internal void InvokeOnDone()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// Each On... response handler follows the same steps. It parses the page, merges it
			/// into m_UserDataList, records Card's new index in a RankingClosure and rebuilds
			/// m_List with that closure as the completion action. The handlers differ only in the
			/// CombineList flag, the m_List method, the closure action and the final bool.
			/// </summary>
			internal void OnMergeAppendAnimated(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				// CombineList gets true here. The merge has to finish before IndexOf, because it
				// can shift where Card sits.
				this.Owner.owner.CombineList(true, rankingData);
				// The index is taken from the merged list, not the list at request time, so the
				// closure acts on Card's current position.
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.EJNKKDMINFO(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.MoveItemAndClearReinit), true);
				// DispUpdate runs right after m_List is set up, not inside the completion action.
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// Every Invoke... method in this class has the same body and only forwards to the
			/// optional CompletionCallback.
			/// </summary>
			internal void InvokeOnClosed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnFinished()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This merges with true and sets up the list through NPHOIMEMNOH. ClearItemSetReinit
			/// is the completion action and true is the final argument.
			/// </summary>
			internal void OnMergeAppendPaged(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemSetReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			internal void InvokeOnSkipped()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnCancelled()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnRetry()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnPageEnd()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnRefreshed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnDismissed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This merges with false and rebuilds through Init, passing false as the final
			/// argument. ReplaceItemNoReinit is the completion action.
			/// </summary>
			internal void OnReplaceItemsFirst(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.Init(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ReplaceItemNoReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			internal void InvokeOnConfirmed()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnAborted()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This matches OnReplaceItemsFirst except that ClearItemNoReinit is the completion
			/// action.
			/// </summary>
			internal void OnReplaceItemsSecond(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.Init(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemNoReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with false and rebuilds through Init with true. ClearItemAndSetReinit is
			/// the completion action.
			/// </summary>
			internal void OnReplaceItemsLooped(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.Init(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemAndSetReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This is the false-merge counterpart of OnMergeAppendPaged, also passing false to
			/// NPHOIMEMNOH.
			/// </summary>
			internal void OnReplaceItemsPaged(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemSetReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			internal void InvokeOnLayoutDone()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnScrollEnd()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			internal void InvokeOnItemsShown()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This merges with false and uses PEIKPNFGNIB with true, completing through
			/// MoveItemNoReinit.
			/// </summary>
			internal void OnMergeSortedAnimated(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.PEIKPNFGNIB(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.MoveItemNoReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			internal void InvokeOnTransitionEnd()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This merges with false and uses MKNGMHFFEKN with false, completing through
			/// MoveItemNoReinit.
			/// </summary>
			internal void OnReplaceSortedAnimated(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.MoveItemNoReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with true and uses OPKOBFGMOON with true, completing through
			/// ClearItemAndSetReinit.
			/// </summary>
			internal void OnMergeSortedLooped(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemAndSetReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// OnEventPointsLoaded's follow-up request lands here. Its response is merged with
			/// false, and the list is built through MKNGMHFFEKN with RemoveItemAndClearReinit as
			/// the completion action.
			/// </summary>
			internal void OnMergeSortedSkipped(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.RemoveItemAndClearReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with false and uses PEIKPNFGNIB with false, completing through
			/// HideItemNoReinit.
			/// </summary>
			internal void OnReplaceAppendRefresh(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.PEIKPNFGNIB(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.HideItemNoReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with false and uses BDFOEAIJGGH with true, completing through
			/// ClearItemNoReinitB.
			/// </summary>
			internal void OnReplaceUserItems(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.BDFOEAIJGGH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemNoReinitB), true);
				this.Owner.owner.DispUpdate();
			}
			
			internal void InvokeOnIdle()
			{
				if (this.Owner.CompletionCallback != null)
				{
					this.Owner.CompletionCallback();
				}
			}
			
			/// <summary>
			/// This merges with true and uses MKNGMHFFEKN with false, completing through
			/// ClearItemNoReinitB.
			/// </summary>
			internal void OnMergeTopItems(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemNoReinitB), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with false and uses BDFOEAIJGGH with false, completing through
			/// RemoveAtAndRefresh.
			/// </summary>
			internal void OnReplaceTopItems(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.BDFOEAIJGGH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.RemoveAtAndRefresh), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This is the same sequence as OnMergeAppendPaged: a true merge, NPHOIMEMNOH with
			/// true, and ClearItemSetReinit.
			/// </summary>
			internal void OnMergeAppendLooped(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.NPHOIMEMNOH(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemSetReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with true and uses EJNKKDMINFO with true, completing through
			/// MoveItemNoReinit.
			/// </summary>
			internal void OnMergeAppendTopped(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.EJNKKDMINFO(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.MoveItemNoReinit), true);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with false and uses OPKOBFGMOON with false, completing through
			/// ClearItemAndSetReinit.
			/// </summary>
			internal void OnReplaceSortedTail(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(false, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.OPKOBFGMOON(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.ClearItemAndSetReinit), false);
				this.Owner.owner.DispUpdate();
			}
			
			/// <summary>
			/// This merges with true and uses MKNGMHFFEKN with true, completing through
			/// MoveItemNoReinit. It is the true-merge counterpart of OnReplaceSortedAnimated.
			/// </summary>
			internal void OnMergeSortedTail(object response)
			{
				MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure closure = new MenuRanking.RankingResponseHandler.ItemCallbackContext.RankingClosure();
				closure.Owner = this.Owner;
				closure.Handlers = this;
				RankingData rankingData = new RankingData(response);
				this.Owner.owner.CombineList(true, rankingData);
				closure.Index = this.Owner.owner.m_UserDataList.IndexOf(this.Card);
				this.Owner.owner.m_List.MKNGMHFFEKN(this.Owner.owner.m_UserDataList.Count, this.Owner.owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.owner.OnUpdate), new System.Action(closure.MoveItemNoReinit), true);
				this.Owner.owner.DispUpdate();
			}
		}
	}
}
