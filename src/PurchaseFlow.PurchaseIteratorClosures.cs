/*
 * Supplies the callback objects and the small state machine used by the purchase iterator.
 * PurchaseContext ends a purchase: each completion method calls
 * PurchaseFlow.RequestDeleteSettlement with a cached EndVerificationRoutine delegate, then reports
 * the outcome through OnComplete as a pair of flags (success, faulted). Its payload methods wrap a
 * raw response in ResponseData. BuyContext and CheckClosure each hold one boolean that their
 * setters overwrite. PurchaseClosure keeps three key strings and stores the result of
 * PurchaseFlow.HandleBillingResult for a response. FlagStateIterator runs once from state 0, sets
 * the shared static flags isCheckingPurchases and isUserCanceled, then stays finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class PurchaseContext
		{
			/// <summary>
			/// Reports a successful outcome by calling OnComplete(true, false) after the settlement
			/// request is issued. The success, failure and fault methods share one order: make sure
			/// the static delegate exists, call RequestDeleteSettlement with two null arguments and
			/// that delegate, then notify the caller. The request is always issued before
			/// OnComplete runs, so a listener never sees the outcome before the request starts. If
			/// OnComplete is null, the request is still made but no notification happens.
			/// </summary>
			internal void CompleteSuccess()
			{
				// The delegate is created once and kept in the static consumeFlowFactory. Every
				// later completion on any PurchaseContext reuses the same instance instead of
				// converting the method group to a new delegate each time.
				if (PurchaseFlow.consumeFlowFactory == null)
				{
					PurchaseFlow.consumeFlowFactory = PurchaseFlow.EndVerificationRoutine;
				}
				// Both leading arguments are null on every completion path in this class. Only the
				// delegate argument differs from a bare call.
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				// The null check makes OnComplete optional. A context with no listener still runs
				// the settlement request above.
				if (this.OnComplete != null)
				{
					this.OnComplete(true, false);
				}
			}

			/// <summary>
			/// Reports a plain failure as OnComplete(false, false). The second flag stays false,
			/// which tells this outcome apart from CompleteFaulted and CompleteFaultRetry, which
			/// pass (false, true).
			/// </summary>
			internal void CompleteFailure()
			{
				if (PurchaseFlow.consumeFlowFactory == null)
				{
					PurchaseFlow.consumeFlowFactory = PurchaseFlow.EndVerificationRoutine;
				}
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				if (this.OnComplete != null)
				{
					this.OnComplete(false, false);
				}
			}

			/// <summary>
			/// Builds a fresh ResponseData around the response and replaces any earlier Payload.
			/// The payload methods below do the same thing, so whichever one runs last sets the
			/// stored value. For example, SetPayload(a) followed by WrapPayload(b) leaves Payload
			/// wrapping b.
			/// </summary>
			internal void SetPayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			/// <summary>
			/// Reports the faulted outcome as OnComplete(false, true). It issues the same
			/// settlement request as the other completion methods first.
			/// </summary>
			internal void CompleteFaulted()
			{
				if (PurchaseFlow.consumeFlowFactory == null)
				{
					PurchaseFlow.consumeFlowFactory = PurchaseFlow.EndVerificationRoutine;
				}
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				if (this.OnComplete != null)
				{
					this.OnComplete(false, true);
				}
			}

			/// <summary>
			/// Same effect as SetPayload: it overwrites Payload with a new ResponseData for this
			/// response.
			/// </summary>
			internal void AssignPayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			internal void ReplacePayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			/// <summary>
			/// Same flags as CompleteSuccess, (true, false), so a listener cannot tell the two
			/// apart from the arguments alone. The settlement request runs before the notification
			/// here as well.
			/// </summary>
			internal void CompleteSuccessRetry()
			{
				if (PurchaseFlow.consumeFlowFactory == null)
				{
					PurchaseFlow.consumeFlowFactory = PurchaseFlow.EndVerificationRoutine;
				}
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				if (this.OnComplete != null)
				{
					this.OnComplete(true, false);
				}
			}

			internal void StorePayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			internal void CapturePayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			internal void WrapPayload(object response)
			{
				this.Payload = new ResponseData(response);
			}

			/// <summary>
			/// Same flags as CompleteFaulted, (false, true), and the same order: cache the delegate
			/// if needed, request the settlement, then call OnComplete.
			/// </summary>
			internal void CompleteFaultRetry()
			{
				if (PurchaseFlow.consumeFlowFactory == null)
				{
					PurchaseFlow.consumeFlowFactory = PurchaseFlow.EndVerificationRoutine;
				}
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				if (this.OnComplete != null)
				{
					this.OnComplete(false, true);
				}
			}
		}

		/// <summary>
		/// Holds state for one buy step: a boolean gate, the iterator that owns it, and the
		/// PurchaseContext whose completion methods report the result.
		/// </summary>
		private sealed class BuyContext
		{
			/// <summary>
			/// Written by all thirty SetGate methods. Each one simply stores its argument, so the
			/// last call decides the value.
			/// </summary>
			internal bool GateOpen;

			/// <summary>
			/// Back-reference to the iterator this closure serves, so callback code can reach it.
			/// </summary>
			internal PurchaseFlow.PurchaseIterator Owner;

			/// <summary>
			/// The completion and payload target for this buy step. Its OnComplete listener
			/// receives the outcome flags.
			/// </summary>
			internal PurchaseFlow.PurchaseIterator.PurchaseContext Callbacks;

			/// <summary>
			/// Every SetGate method is identical. Any of them can serve as a bool callback that
			/// records the value into GateOpen, and none has other side effects.
			/// </summary>
			internal void SetGate01(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate02(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate03(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate04(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate05(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate06(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate07(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate08(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate09(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate10(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate11(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate12(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate13(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate14(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate15(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate16(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate17(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate18(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate19(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate20(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate21(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate22(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate23(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate24(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate25(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate26(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate27(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate28(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate29(bool value)
			{
				this.GateOpen = value;
			}

			internal void SetGate30(bool value)
			{
				this.GateOpen = value;
			}
		}

		/// <summary>
		/// Holds one boolean and the owning iterator for a check step. Its thirty-seven setters all
		/// write the same field.
		/// </summary>
		private sealed class CheckClosure
		{
			/// <summary>
			/// Ends up holding the argument of whichever SetLatch method was called last.
			/// </summary>
			internal bool LatchOpen;

			internal PurchaseFlow.PurchaseIterator Owner;

			/// <summary>
			/// Each SetLatch overload only stores its argument in LatchOpen. None of them reads
			/// Owner.
			/// </summary>
			internal void SetLatch01(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch02(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch03(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch04(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch05(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch06(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch07(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch08(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch09(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch10(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch11(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch12(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch13(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch14(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch15(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch16(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch17(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch18(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch19(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch20(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch21(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch22(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch23(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch24(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch25(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch26(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch27(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch28(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch29(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch30(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch31(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch32(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch33(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch34(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch35(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch36(bool value)
			{
				this.LatchOpen = value;
			}

			internal void SetLatch37(bool value)
			{
				this.LatchOpen = value;
			}
		}

		/// <summary>
		/// Carries three key strings into a billing check and keeps its boolean outcome. It also
		/// links to the PurchaseContext used to finish the purchase.
		/// </summary>
		private sealed class PurchaseClosure
		{
			/// <summary>
			/// FirstKey, SecondKey and ThirdKey are passed, in this order, as the last three
			/// arguments to HandleBillingResult. They must be set before any CheckBinding method
			/// runs for the check to see them.
			/// </summary>
			internal string FirstKey;

			internal string SecondKey;

			internal string ThirdKey;

			/// <summary>
			/// Overwritten on every CheckBinding call, so it reflects only the most recent response
			/// that was checked.
			/// </summary>
			internal bool BindingResult;

			/// <summary>
			/// Not used by the CheckBinding methods. It is carried so the surrounding flow can
			/// complete through this context.
			/// </summary>
			internal PurchaseFlow.PurchaseIterator.PurchaseContext Callbacks;

			/// <summary>
			/// All forty-nine CheckBinding methods are identical. Each passes the response and the
			/// three stored keys to PurchaseFlow.HandleBillingResult and stores the returned bool
			/// in BindingResult. Any of them can be registered as a response callback.
			/// </summary>
			internal void CheckBinding01(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding02(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding03(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding04(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding05(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding06(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding07(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding08(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding09(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding10(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding11(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding12(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding13(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding14(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding15(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding16(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding17(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding18(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding19(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding20(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding21(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding22(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding23(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding24(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding25(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding26(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding27(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding28(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding29(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding30(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding31(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding32(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding33(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding34(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding35(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding36(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding37(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding38(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding39(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding40(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding41(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding42(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding43(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding44(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding45(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding46(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding47(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding48(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}

			internal void CheckBinding49(object response)
			{
				this.BindingResult = PurchaseFlow.HandleBillingResult(response, this.FirstKey, this.SecondKey, this.ThirdKey);
			}
		}
	}

	private sealed partial class FlagStateIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Returned through IEnumerator.Current and every GetCurrent helper. None of the methods
		/// here assigns it.
		/// </summary>
		internal object CurrentValue;
		internal bool Finished;
		/// <summary>
		/// Zero means the step has not run yet. Every Advance method sets it to -1, so each
		/// instance does its work at most once.
		/// </summary>
		internal int State;

		/// <summary>
		/// All seven Advance methods follow the same pattern: read State as unsigned, set State to
		/// -1, apply a fixed pair of static flag values only when the old state was 0, and return a
		/// fixed bool. This one applies isCheckingPurchases = false and isUserCanceled = true. It
		/// returns false, which signals that enumeration has finished. Example: with State 0, the
		/// first call sets the flags and returns false. A second call sees 0xFFFFFFFF, leaves the
		/// flags alone, and still returns false.
		/// </summary>
		public bool AdvanceDone()
		{
			// Casting to uint makes any negative state, including the -1 stored below, a large
			// value that can never equal 0. The single comparison therefore rejects every state
			// except the start state.
			uint num = (uint)this.State;
			// State is reset before the flags are written, so a repeated call cannot apply the
			// flags a second time.
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = false;
				PurchaseFlow.isUserCanceled = true;
			}
			return false;
		}

		public bool AdvanceStopped()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = true;
			}
			return false;
		}

		/// <summary>
		/// Applies isCheckingPurchases = true and isUserCanceled = false, then returns true whether
		/// or not the flags were written. A caller that loops while it returns true would keep
		/// calling it, and later calls change nothing.
		/// </summary>
		public bool AdvanceFlagged()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = false;
			}
			return true;
		}

		public bool AdvanceResume()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = false;
				PurchaseFlow.isUserCanceled = true;
			}
			return true;
		}

		/// <summary>
		/// Sets both static flags to true on the first call. Like AdvanceResume, AdvanceFlagged and
		/// AdvanceAndHold, it returns true on every call.
		/// </summary>
		public bool AdvanceAlways()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = true;
			}
			return true;
		}

		/// <summary>
		/// Uses the same flag values as AdvanceFlagged, but returns false, so a single call both
		/// applies the flags and ends enumeration.
		/// </summary>
		public bool AdvanceToEnd()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = false;
			}
			return false;
		}

		public bool AdvanceAndHold()
		{
			uint num = (uint)this.State;
			this.State = -1;
			if (num == 0u)
			{
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = true;
			}
			return true;
		}

		private object GetCurrentObject()
		{
			return this.CurrentValue;
		}

		/// <summary>
		/// Reset is not supported. These three methods throw NotSupportedException, so a finished
		/// instance cannot be rewound, and running the flag step again needs a new instance.
		/// </summary>
		public void ResetState()
		{
			throw new NotSupportedException();
		}

		public void ResetCursor()
		{
			throw new NotSupportedException();
		}

		public void RestartIterator()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentPayload()
		{
			return this.CurrentValue;
		}

		private object GetCurrentResult()
		{
			return this.CurrentValue;
		}

		private object GetCurrentItem()
		{
			return this.CurrentValue;
		}

		/// <summary>
		/// CleanUp, DisposeNoOp, FinishCleanup and ReleaseResources have empty bodies. Calling them
		/// has no effect on State or on the static flags.
		/// </summary>
		public void CleanUp()
		{
		}

		private object GetCurrentValue()
		{
			return this.CurrentValue;
		}

		public void DisposeNoOp()
		{
		}

		public void FinishCleanup()
		{
		}

		public void ReleaseResources()
		{
		}

		/// <summary>
		/// The non-generic IEnumerator view, which returns CurrentValue unchanged. DebuggerHidden
		/// keeps the getter out of debugger step-through.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		private object GetCurrentEntry()
		{
			return this.CurrentValue;
		}

		private object GetCurrentSnapshot()
		{
			return this.CurrentValue;
		}
	}
}
