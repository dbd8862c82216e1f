/*
 * Handles ranking responses and list setup for the ranking menu. A response handler parses each
 * result into ranking data and appends the in-range entries to the user list. On the first tab it
 * also looks for the user's own entry and either requests the page around that rank or builds the
 * scrolling list. A per-row context refreshes one row after its item request succeeds and starts
 * the owner's Initend coroutine. InitEndRoutine waits one yield, then turns scrolling back on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

using UnityEngine.UI;
using System;

public partial class MenuRanking : BaseMenu
{
	private sealed partial class RankingEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class RankingRowContext
		{
			internal void OnItemLoadSuccess(object ret)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				// The flag is true for ItemIndex 0 or below, so that result is treated differently
				// from later rows.
				this.Owner.Owner.AddApiSuccess(ret, this.ItemIndex <= 0);
				ScreenManager.TouchGuardEnabled = false;
				// Only rows at index 1 or higher that exist in m_UserDataList are refreshed; index
				// 3 with three entries is skipped.
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					// The second argument is true when this entry's RecordId is the user's own,
					// marking the player's row.
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].RecordId == this.Owner.Owner.m_Data.GetUserRecordId());
				}
			}
		}
	}

	private sealed class InitEndRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal MenuRanking Owner;

		internal object CurrentValue;

		internal bool IsStopped;

		internal int State;

		[DebuggerHidden]
		public InitEndRoutine()
		{
		}

		/// <summary>
		/// State 0 yields null and moves to 1 unless stopped; state 1 enables scrolling and ends.
		/// Any other state returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.CurrentValue = null;
				if (!this.IsStopped)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				this.Owner.m_ScrollRect.enabled = true;
				this.Owner.m_Scrollbar.enabled = true;
				this.State = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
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
		public void Dispose()
		{
			// After Dispose, MoveNext returns false without enabling the scroll rect.
			this.IsStopped = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed partial class RankingResponseHandler
	{
		internal Hashtable requestParams;

		internal Action CompletionCallback;

		internal MenuRanking owner;

		public RankingResponseHandler()
		{
		}

		internal void HandleRankResponse(object ret)
		{
			MenuRanking.RankingResponseHandler.ItemCallbackContext context = new MenuRanking.RankingResponseHandler.ItemCallbackContext();
			context.Owner = this;
			this.owner.m_Data = new RankingData(ret);
			context.Card = null;
			// On tab 0, if the user's record is not among the items, the selection falls back to
			// tab 1.
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_Data.RankingItems.Count > 0)
			{
				for (int i = 0; i < this.owner.m_Data.RankingItems.Count; i++)
				{
					if (this.owner.m_Data.UserRecordId == this.owner.m_Data.RankingItems[i].RecordId)
					{
						context.Card = this.owner.m_Data.RankingItems[i];
						break;
					}
				}
				if (context.Card == null)
				{
					this.owner.m_NowSelectIndex = 1;
				}
			}
			List<RaidRankingEntry> list = this.owner.RemoveOutOgRange(this.owner.m_Data.RankingItems);
			this.owner.m_UserDataList.AddRange(list.ToArray());
			this.owner.StartCoroutine(this.owner.CardResourceLoad(list));
			if (this.owner.m_NowSelectIndex == 0 && this.owner.m_UserDataList.Count > 0)
			{
				this.owner.m_IsReInit = true;
				this.requestParams["mstEventRaidID"] = this.owner.m_EventId;
				// The start rank is the first entry's rank minus APIRANKINGNUM, clamped to the
				// sort's start. With rank 120 and a step of 50 it gives 70, or the start value if
				// that is higher.
				this.requestParams["rank"] = (long)((long)this.owner.m_UserDataList[0].Rank - MenuRanking.APIRANKINGNUM < (long)this.owner.GetNowSort().start ? this.owner.GetNowSort().start : (this.owner.m_UserDataList[0].Rank - (ulong)MenuRanking.APIRANKINGNUM));
				Api.Request(MenuRanking.API_NAME[(int)this.owner.m_Type], this.requestParams, new Action<object>(context.InitWithSelection), null);
			}
			else
			{
				// Otherwise the list is built over every collected entry, and rows are filled by
				// OnUpdate.
				this.owner.m_List.Init(this.owner.m_UserDataList.Count, this.owner.m_ListItem, new Action<int, GameObject>(this.owner.OnUpdate), new Action(context.RaiseChanged), false);
				this.owner.DispUpdate();
			}
		}
	}
}
