/*
 * Handles one ranking response for a single row. Each callback on the nested row context first
 * sets the menu's in-request flag, restarts Initend into m_ScrollShowCoro, passes the response to
 * AddApiSuccess with a flag taken from ItemIndex, and sets the screen touch guard. Then, only when
 * ItemIndex is in range for m_UserDataList, it shows or hides ItemObject and initializes its
 * MenuRankingItem with that entry and a match flag. The callbacks differ only in the flag values,
 * the index comparisons, the compared members and the touch-guard form used. All of them write the
 * same Owner.Owner fields, so the last callback to run decides isReqNow and m_ScrollShowCoro.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

public partial class MenuRanking : BaseMenu
{
	private sealed partial class RankingEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class RankingRowContext
		{
			/// <summary>
			/// Clears the request flag and drops the touch guard. The row is made visible only when
			/// the entry exists.
			/// </summary>
			internal void FinishLoadHideScreenShowRowSelf(object response)
			{
				this.Owner.Owner.isReqNow = false;
				// StartCoroutine runs Initend up to its first yield before returning, so that part
				// runs before AddApiSuccess sees the response. The new handle replaces the one in
				// m_ScrollShowCoro, and the earlier coroutine is not stopped.
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				// The second argument is true only for ItemIndex 0 or negative. For example, index
				// 0 gives true and index 2 gives false.
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.SetTouchGuardEnabled(false);
				// Count is read after AddApiSuccess, so the check sees the list as that call
				// leaves it. With ItemIndex 3, a Count of 3 skips the row and a Count of 4
				// initializes it. A negative index always skips, which keeps the indexer from
				// throwing.
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					// The entry is fetched twice and the MALOBPNDDHP call runs on each callback.
					// The second Init argument is true only when the entry's GPLKPDLHDCN equals
					// that result.
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Sets the request flag and raises the touch guard, but hides the row even when it is
			/// initialized.
			/// </summary>
			internal void StartLoadShowScreenShowRowCompareFinb(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				// Strictly greater than one: index 1 gives false and index 2 gives true.
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.SetTouchGuardEnabled(true);
				// The lower bound here is 1, so row 0 is never initialized by this callback,
				// whatever the list holds.
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Same flags as the callback above, but the row is shown, and GPLKPDLHDCN is compared
			/// with FINBHLCFBJK as fields, with no calls.
			/// </summary>
			internal void StartLoadFlagScreenShowRowSelfFinb(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				// Uses the TouchGuardEnabled property rather than SetTouchGuardEnabled. Both forms
				// appear across these callbacks.
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Index 0 both passes the bound check and yields true for AddApiSuccess, so a first
			/// row gets both effects in one call.
			/// </summary>
			internal void StartLoadFlagScreenShowRowPlkd(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					// The entry's PLKDMJEJMLL result is compared with the m_Data field
					// FINBHLCFBJK.
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Sets the request flag with the guard on and hides the row. The match flag compares
			/// GPLKPDLHDCN with the result of m_Data.IOOJKLFPMBK().
			/// </summary>
			internal void StartLoadShowScreenHideRowIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Clears the request flag but leaves the touch guard on.
			/// </summary>
			internal void FinishLoadShowScreenShowRowAeje(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				// Here the flag is true up to index 1: index 1 gives true and index 2 gives false.
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 1);
				ScreenManager.SetTouchGuardEnabled(true);
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.AEJGMMHCEGH());
				}
			}

			/// <summary>
			/// The AddApiSuccess flag uses &lt;= 0 while the bound check needs &gt;= 1, so no
			/// single index gets both: index 0 sets the flag but skips the row.
			/// </summary>
			internal void StartLoadFlagScreenOffShowRowMpkl(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Clears the request flag, drops the guard and hides the row. The flag is true for any
			/// index above 0.
			/// </summary>
			internal void FinishLoadFlagScreenOffHideRowMalo(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 0);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Identical flow to the callback above, except the entry side uses PLKDMJEJMLL()
			/// instead of MPKLKGIEPDM().
			/// </summary>
			internal void FinishLoadFlagScreenOffHideRowPlkdMalo(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 0);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Sets the request flag while turning the guard off. Index 0 and 1 both pass the bound
			/// check and both give true to AddApiSuccess.
			/// </summary>
			internal void StartLoadFlagScreenOffHideRowMpklFinb(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 1);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Guard on with the request flag cleared. Row 0 gets the flag true but is skipped by
			/// the bound check.
			/// </summary>
			internal void FinishLoadScreenShowHideRowPlkdIou(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.SetTouchGuardEnabled(true);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Index 1 gives true to AddApiSuccess and is also the first index the bound check
			/// accepts.
			/// </summary>
			internal void StartLoadScreenShowShowRowPlkdIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 0);
				ScreenManager.SetTouchGuardEnabled(true);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// For index 1 the flag is false and the row is initialized hidden. For index 0 the
			/// flag is true and the row is untouched.
			/// </summary>
			internal void FinishLoadFlagScreenOffHideRowMpklAeje(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.AEJGMMHCEGH());
				}
			}

			/// <summary>
			/// The flag needs index 2 or more, while the row needs only 1. For index 1 the row is
			/// set up but AddApiSuccess gets false.
			/// </summary>
			internal void FinishLoadFlagScreenHideRowMpklMalo(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Indexes 0 and 1 give true, but only index 1 also passes the bound check.
			/// </summary>
			internal void FinishLoadScreenHideRowPlkdFinb(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 1);
				ScreenManager.SetTouchGuardEnabled(false);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Sets the request flag with the guard on and shows the row. MPKLKGIEPDM() is compared
			/// with IOOJKLFPMBK(), so both sides are calls evaluated per invocation.
			/// </summary>
			internal void StartLoadFlagScreenOnShowRowMpklIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 1);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Clears the request flag, drops the guard and hides the row. The match compares the
			/// GPLKPDLHDCN field with MALOBPNDDHP().
			/// </summary>
			internal void FinishLoadScreenHideRowGplkMalo(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.SetTouchGuardEnabled(false);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Sets the request flag but drops the guard, unlike most other starting callbacks.
			/// </summary>
			internal void StartLoadScreenHideRowGplkAeje(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 0);
				ScreenManager.SetTouchGuardEnabled(false);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.AEJGMMHCEGH());
				}
			}

			/// <summary>
			/// Row 0 passes the bound check here, but AddApiSuccess gets true only from index 2.
			/// </summary>
			internal void FinishLoadScreenOffRowPlkdFinbIdxZero(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.SetTouchGuardEnabled(false);
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.FINBHLCFBJK);
				}
			}

			/// <summary>
			/// Shows the row after clearing both flags. PLKDMJEJMLL() is compared with
			/// MALOBPNDDHP().
			/// </summary>
			internal void FinishLoadFlagScreenOffShowRowPlkdMalo(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.MALOBPNDDHP());
				}
			}

			/// <summary>
			/// Sets the request flag, leaves the guard off and shows the row. With index 2 the flag
			/// is true, and the row is set up if Count is at least 3.
			/// </summary>
			internal void StartLoadFlagScreenOffShowRowPlkdAeje(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.TouchGuardEnabled = false;
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.AEJGMMHCEGH());
				}
			}

			/// <summary>
			/// Index 0 makes the flag true but is rejected by the bound check. Index 1 or more
			/// gives false and may hide and set up the row.
			/// </summary>
			internal void FinishLoadScreenOffHideRowPlkdAeje(object response)
			{
				this.Owner.Owner.isReqNow = false;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.SetTouchGuardEnabled(false);
				if (this.ItemIndex >= 1 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.AEJGMMHCEGH());
				}
			}

			/// <summary>
			/// Any in-range index from 0 is shown. The flag turns true only once the index reaches
			/// 2.
			/// </summary>
			internal void StartLoadFlagScreenShowShowRowGplkIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 1);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].GPLKPDLHDCN == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Index 0 is shown and also makes the flag true. Later rows are shown with the flag
			/// false.
			/// </summary>
			internal void StartLoadScreenOnShowRowPlkdIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex <= 0);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(true);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].PLKDMJEJMLL() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}

			/// <summary>
			/// Any in-range row from index 0 is initialized hidden. The flag is true for every
			/// index above 0.
			/// </summary>
			internal void StartLoadFlagScreenOffHideRowMpklIou(object response)
			{
				this.Owner.Owner.isReqNow = true;
				this.Owner.Owner.m_ScrollShowCoro = this.Owner.Owner.StartCoroutine(this.Owner.Owner.Initend());
				this.Owner.Owner.AddApiSuccess(response, this.ItemIndex > 0);
				ScreenManager.TouchGuardEnabled = true;
				if (this.ItemIndex >= 0 && this.Owner.Owner.m_UserDataList.Count > this.ItemIndex)
				{
					this.ItemObject.SetActive(false);
					this.ItemObject.GetComponent<MenuRankingItem>().Init(this.Owner.Owner.m_UserDataList[this.ItemIndex], this.Owner.Owner.m_UserDataList[this.ItemIndex].MPKLKGIEPDM() == this.Owner.Owner.m_Data.IOOJKLFPMBK());
				}
			}
		}
	}
}
