/*
 * Runs a purchase cleanup as a hand-written coroutine. MoveNext moves State through four steps: a
 * confirmation popup, receipt deletion and consume, a billing-directory check, then teardown.
 * Between steps it yields either a popup coroutine or null. Callers set LoadToken, ConfigKey and
 * SecondaryKey before the first MoveNext. A CleanupStepState instance lets the consume callback
 * end step 2's wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class CleanupEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong LoadToken;
		internal string ConfigKey;
		internal string SecondaryKey;
		internal ArrayList FoundFiles;
		internal object CurrentItem;
		internal bool IsDisposed;
		internal int State;
		private CleanupStepState Continuation;
		private static Action OnConfirmed;
		private static Action LoadCallback;

		[DebuggerHidden]
		public void Dispose()
		{
			// Each step checks this flag before storing its next state, so a disposal made while a
			// popup runs ends the sequence.
			IsDisposed = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private static void EmptyCallbackEight()
		{
		}

		/// <summary>
		/// Step 2 waits while GMDJPPDBNMG is true; the consume callback clears it.
		/// </summary>
		private sealed class CleanupStepState
		{
			internal bool GMDJPPDBNMG;
			internal CleanupEnumerator MOOECCIHOKP;

			internal void LJMOKEHGAHJ()
			{
				GMDJPPDBNMG = false;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentItem;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentItem;
			}
		}

		[DebuggerHidden]
		public CleanupEnumerator()
		{
		}

		public bool MoveNext()
		{
			// State is cleared before dispatch so that any step that sets no new state ends the
			// enumeration.
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				CurrentItem = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(ShowErrorPopupRoutine(TextCatalog.GetText(TextKeys.LLGBOEKGIFC, "確認"), TextCatalog.GetText(TextKeys.IHHEKHOFMFJ, "処理済みのデータがあるので削除を行います。"), OnConfirmed ?? (OnConfirmed = NoOpDeleteHandler), TextCatalog.GetText(TextKeys.BOPCGANDKEN, "再開")));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				ScreenManager.LoadingAddCount();
				// On a token mismatch the receipt and consume work is skipped, and state 3 jumps
				// to the directory check.
				if (LoadToken != GameDataHub.UserId)
				{
					CurrentItem = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(ShowErrorPopupRoutine(TextCatalog.GetText(TextKeys.MKOJFKGBLCC, "エラー"), TextCatalog.GetText(TextKeys.HHLCCOENIPJ, "エラーが発生しました(9001)。"), LoadCallback ?? (LoadCallback = EmptyCallbackEight), null));
					if (!IsDisposed)
					{
						State = 3;
					}
					return true;
				}
				Continuation = new CleanupStepState();
				Continuation.MOOECCIHOKP = this;
				DeleteReceiptIfExists(ConfigKey);
				// The flag is set before ConsumePurchase, so a callback fired during that call
				// still clears it.
				Continuation.GMDJPPDBNMG = true;
				ConsumePurchase(SecondaryKey, Continuation.LJMOKEHGAHJ, 0);
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2:
			case 3:
				// State 3 skips the wait because Continuation is not created on the mismatch path.
				if (step == 2 && Continuation.GMDJPPDBNMG)
				{
					CurrentItem = null;
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				FoundFiles = new ArrayList();
				TransferHelper.ListFiles(billingDirectory, "*", ref FoundFiles, false);
				if (FoundFiles.Count == 0)
				{
					DeleteBillingDirectory();
				}
				CurrentItem = null;
				if (!IsDisposed)
				{
					State = 4;
				}
				return true;
			case 4:
				// Reached on both paths, this balances the LoadingAddCount from step 1.
				ScreenManager.LoadingSubCount();
				isCheckingPurchases = false;
				State = -1;
				return false;
			default:
				return false;
			}
		}

		private static void NoOpDeleteHandler()
		{
		}
	}
}
