/*
 * Works through receipt files left in the billing directory, one step per call. Each step lists
 * matching files, loads the first one as a Prime31 GooglePurchase and requests a receipt check,
 * passing a callback on a fresh PurchaseContext2 holder. Later steps poll the static
 * PurchaseFlow.hasPendingFiles flag until the run can go on. Every step method reads State, sets
 * it to -1, and writes the next State only while disposed is false, so a disposed or finished
 * instance falls into the default branch. An empty file list or a nonzero Api value ends the run
 * through FinishCheck, which either shows an error popup wired to OnConfirmed or calls
 * OnDismissed, as HasPendingMessage decides. The MoveNext-style methods share one shape but differ
 * in file pattern, callback, Api value tested, next State and return values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public static partial class PurchaseFlow
{
    private sealed partial class FinishPurchaseIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Callback that FinishCheck hands to ShowErrorPopup as its third argument when a popup is
        /// shown.
        /// </summary>
        internal Action OnConfirmed;
        /// <summary>
        /// Invoked by FinishCheck in place of the popup when HasPendingMessage is false; a null
        /// value is skipped.
        /// </summary>
        internal Action OnDismissed;
        /// <summary>
        /// Step selector. Cases 0, 1 and 2 are handled; -1, cast to uint as 4294967295, and any
        /// other value land in the default branch. Each step sets it to -1 before doing any work,
        /// so an exception part-way through leaves the instance finished.
        /// </summary>
        internal int State;
        /// <summary>
        /// Value returned by both Current properties and the ReadCurrent helpers; the steps here
        /// only ever assign null to it.
        /// </summary>
        internal object Current15;
        /// <summary>
        /// Set by Dispose and the MarkDisposed methods, cleared by the ClearDisposed ones. While
        /// true, the steps skip writing the next State, so State stays -1 after the current call.
        /// </summary>
        internal bool disposed;
        /// <summary>
        /// Chooses between the error popup and OnDismissed in FinishCheck. Each step 1 gives it a
        /// starting value, and some variants change it when the billing directory is missing.
        /// </summary>
        internal bool HasPendingMessage;
        /// <summary>
        /// Filled in place by TransferHelper.ListFiles through its ref argument. One entry is cast
        /// to string and used as the receipt file path: index 0 in most variants, index 1 in
        /// MoveNextCharaHeight.
        /// </summary>
        internal ArrayList PendingMessages;
        /// <summary>
        /// Holds the receipt path and product id for one scan. A new one is made each time step 1
        /// finds files, and one of its ApplyPurchaseStep methods becomes the receipt-check
        /// callback.
        /// </summary>
        private PurchaseContext2 PurchaseStateHolder;
        /// <summary>
        /// Untyped object returned by PurchaseFlow.LoadReceiptFile for the chosen path.
        /// </summary>
        internal object PurchaseContext;
        /// <summary>
        /// PurchaseContext viewed as a Prime31.GooglePurchase. The as-cast yields null for any
        /// other type, and reading productId right after it would then throw
        /// NullReferenceException.
        /// </summary>
        internal Prime31.GooglePurchase Purchase;

        /// <summary>
        /// Implements IDisposable.Dispose by marking the instance disposed and finished, so any
        /// later step call returns through the default branch.
        /// </summary>
        public void Dispose()
        {
            this.disposed = true;
            this.State = -1;
        }
        /// <summary>
        /// Implements IEnumerator.Reset; restarting is not supported.
        /// </summary>
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Variant for files matching "guide", with ApplyPurchaseStep01 as the callback. Step 0 and
        /// a completed check both reach the shared tail, which sets isProcessing to true, returns
        /// to State 0 and returns false. The finishing exits return true.
        /// </summary>
        public bool MoveNextGuide()
        {
            // The unsigned cast makes -1 read as 4294967295, which no case matches, so a finished
            // instance returns from default without side effects.
            uint step = (uint)this.State;
            // Cleared before any work, so an early return or exception leaves the instance
            // finished unless a branch writes a new step.
            this.State = -1;
            switch (step)
            {
                case 0u:
                    // Calls ScreenManager.LoadingSubCount, then breaks to the shared tail below.
                    ScreenManager.LoadingSubCount();
                    break;
                // Step 1 scans the directory and starts a receipt check. Step 2 skips the scan and
                // only runs the two tests below, so repeated step-2 calls poll the shared flag.
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        // Starts with no popup. A missing billing directory flips it, so the
                        // empty-list exit below shows the error popup.
                        this.HasPendingMessage = false;
                        this.PendingMessages = new ArrayList();
                        // ListFiles runs only when the directory exists; otherwise the list stays
                        // empty and the exit below is taken.
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "guide", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = true;
                        }
                        // A count of 0 or 1 takes this exit. For example, a single listed file
                        // still deletes the directory and finishes.
                        if (this.PendingMessages.Count <= 1)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            // FinishCheck sets State to -1, so every later call goes to default.
                            this.FinishCheck("エリアマスタは読み込まれていない", "move", "\n", "[{0}]");
                            return true;
                        }
                        // A fresh holder per scan, so the callback passed below works only on this
                        // receipt's path and product id.
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        // Cleared before the request, so the test below reads whatever value is in
                        // place once RequestReceiptCheck returns.
                        PurchaseFlow.hasPendingFiles = false;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        // Only the first listed file is handled in one scan.
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        // Passes the purchase, the current settlement id, the holder's callback
                        // and PurchaseFlow.ProcessPendingRoutine. The variants differ here mainly
                        // in which ApplyPurchaseStep method they pass.
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep01), PurchaseFlow.ProcessPendingRoutine);
                    }
                    // Runs on both step 1 and step 2. While the flag is false, State becomes 6,
                    // which no case handles, so the next call returns true through default.
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            this.State = 6;
                        }
                        return false;
                    }
                    // A nonzero Api.GetLastErrorCodeRaw ends the run without a popup, because
                    // HasPendingMessage is cleared first.
                    if (Api.GetLastErrorCodeRaw() != 0u)
                    {
                        this.HasPendingMessage = false;
                        this.FinishCheck("エリアマスタは読み込まれていない", "move", "\n", "[{0}]");
                        return true;
                    }
                    break;
                default:
                    return true;
            }
            // Shared tail for step 0 and a finished check. It sets the static isProcessing flag,
            // clears Current15 and, unless disposed, returns to State 0.
            PurchaseFlow.isProcessing = true;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 0;
            }
            return false;
        }
        /// <summary>
        /// Same effect as Dispose: disposed becomes true and State becomes -1.
        /// </summary>
        public void Dispose37()
        {
            this.disposed = true;
            this.State = -1;
        }
        /// <summary>
        /// Variant for "targetTeam" files, with ApplyPurchaseStep06 as the callback. It exits only
        /// on an empty list, so a single file is processed. Its tail moves to State 1, so the call
        /// after a finished check scans again.
        /// </summary>
        public bool MoveNextTargetTeam()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingSubCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        // The popup default is the reverse of the guide variant: it stays true
                        // when the directory exists, and a missing directory clears it, so
                        // FinishCheck calls OnDismissed instead.
                        this.HasPendingMessage = true;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "targetTeam", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = false;
                        }
                        // Only a count of 0 exits here.
                        if (this.PendingMessages.Count <= 0)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("friendType", "result_mission_title_achive", "story_ids", "chapter");
                            return true;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        PurchaseFlow.hasPendingFiles = false;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep06), PurchaseFlow.ProcessPendingRoutine);
                    }
                    // While the flag is false, State becomes 3, which is unhandled, so the next
                    // call returns true from default.
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            this.State = 3;
                        }
                        return false;
                    }
                    if (Api.GetLastErrorCodeRaw() != 0u)
                    {
                        this.HasPendingMessage = false;
                        this.FinishCheck("friendType", "result_mission_title_achive", "story_ids", "chapter");
                        return true;
                    }
                    break;
                default:
                    return true;
            }
            // Tail: isProcessing is set true and State is set to 1, so the following call runs a
            // fresh step-1 scan.
            PurchaseFlow.isProcessing = true;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 1;
            }
            return false;
        }
        /// <summary>
        /// Throws, like Reset.
        /// </summary>
        public void Reset38()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Variant for "effect" files, with ApplyPurchaseStep04 as the callback. Its returns are
        /// the reverse of the guide variant: the finishing exits and default return false, while
        /// waiting and the tail return true.
        /// </summary>
        public bool MoveNextEffect()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingSubCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        this.HasPendingMessage = true;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "effect", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = false;
                        }
                        // A count of 0 or 1 exits here and returns false.
                        if (this.PendingMessages.Count <= 1)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("/and", "eventList", "gacha_once_limit_popup_title", "id");
                            return false;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        // Set to true before the request. If RequestReceiptCheck leaves it
                        // unchanged, the same call goes straight on to the error test.
                        PurchaseFlow.hasPendingFiles = true;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep04), PurchaseFlow.ProcessPendingRoutine);
                    }
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            // State 7 is unhandled, so the next call goes to default and returns
                            // false.
                            this.State = 7;
                        }
                        return true;
                    }
                    if (Api.GetLastErrorCodeRaw() != 0u)
                    {
                        // An error here keeps HasPendingMessage true, so FinishCheck shows the
                        // popup.
                        this.HasPendingMessage = true;
                        this.FinishCheck("/and", "eventList", "gacha_once_limit_popup_title", "id");
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Tail: isProcessing is cleared and State returns to 0.
            PurchaseFlow.isProcessing = false;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 0;
            }
            return true;
        }
        /// <summary>
        /// Explicit IEnumerator.Current, which returns Current15.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return this.Current15;
            }
        }
        /// <summary>
        /// Variant for "mm" files, with ApplyPurchaseStep05 as the callback. It tests
        /// Api.ReadLastErrorCode and returns true from every exit, including default.
        /// </summary>
        public bool MoveNextDeckData()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingSubCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        // HasPendingMessage ends up true whether or not the directory exists, so
                        // the empty-list exit shows the popup.
                        this.HasPendingMessage = true;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "mm", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = true;
                        }
                        if (this.PendingMessages.Count <= 0)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("deckDataList", "skill_info", "ranking_receive_time", "_TintColor");
                            return true;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        PurchaseFlow.hasPendingFiles = false;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep05), PurchaseFlow.ProcessPendingRoutine);
                    }
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            // State 3 is unhandled, so the next call returns through default.
                            this.State = 3;
                        }
                        return true;
                    }
                    // A nonzero error code clears HasPendingMessage, so this exit calls
                    // OnDismissed instead of the popup.
                    if (Api.ReadLastErrorCode() != 0u)
                    {
                        this.HasPendingMessage = false;
                        this.FinishCheck("deckDataList", "skill_info", "ranking_receive_time", "_TintColor");
                        return true;
                    }
                    break;
                default:
                    return true;
            }
            PurchaseFlow.isProcessing = true;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 0;
            }
            return true;
        }
        /// <summary>
        /// Variant for the "Tutorial_Start_Title" pattern, with ApplyPurchaseStep03 as the
        /// callback. It tests Api.AssetVersion rather than an error-code call and returns true from
        /// every exit.
        /// </summary>
        public bool MoveNextTutorial()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingSubCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        this.HasPendingMessage = false;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "Tutorial_Start_Title", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = true;
                        }
                        // A count of 0 or 1 exits here.
                        if (this.PendingMessages.Count <= 1)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("skp_icon_bottle_{0}", "battle_raidlose_message", "eventRaid/battleComeback", "battle_num");
                            return true;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        PurchaseFlow.hasPendingFiles = false;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep03), PurchaseFlow.ProcessPendingRoutine);
                    }
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            // State 5 is unhandled, so the next call returns through default.
                            this.State = 5;
                        }
                        return true;
                    }
                    // Any nonzero Api.AssetVersion ends the run here without a popup.
                    if (Api.AssetVersion != 0u)
                    {
                        this.HasPendingMessage = false;
                        this.FinishCheck("skp_icon_bottle_{0}", "battle_raidlose_message", "eventRaid/battleComeback", "battle_num");
                        return true;
                    }
                    break;
                default:
                    return true;
            }
            PurchaseFlow.isProcessing = true;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 0;
            }
            return true;
        }
        /// <summary>
        /// Nothing is assigned here, so State starts at 0 and disposed at false. The first step
        /// call therefore takes case 0 unless the creator assigns State first.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public FinishPurchaseIterator()
        {
        }
        /// <summary>
        /// Same effect as Dispose. MarkDisposedByTeam, ByEffect, ByDeck, ByTutorial, ByColor and
        /// ByCharaHeight below do the same.
        /// </summary>
        public void MarkDisposedByStep()
        {
            this.disposed = true;
            this.State = -1;
        }
        public void MarkDisposedByTeam()
        {
            this.disposed = true;
            this.State = -1;
        }
        /// <summary>
        /// Returns Current15, the same value the Current properties give.
        /// </summary>
        [SpecialName]
        private object ReadCurrentItem()
        {
            return this.Current15;
        }
        [SpecialName]
        private object ReadCurrentValue()
        {
            return this.Current15;
        }
        /// <summary>
        /// Clears disposed but still sets State to -1, so stepping resumes only after State is
        /// assigned again. ClearDisposedByStep and ClearDisposedByEffect do the same.
        /// </summary>
        public void ClearDisposed()
        {
            this.disposed = false;
            this.State = -1;
        }
        /// <summary>
        /// Variant for "sub_color" files. It passes true as the last ListFiles argument, calls
        /// LoadingAddCount on step 0 and uses ApplyPurchaseStep06. It returns false when finishing
        /// or already finished, and true when waiting or after the tail.
        /// </summary>
        public bool MoveNextSubColor()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingAddCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        // HasPendingMessage is true on every path through this variant, so each
                        // FinishCheck from it shows the popup.
                        this.HasPendingMessage = true;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "sub_color", ref this.PendingMessages, true);
                        }
                        else
                        {
                            this.HasPendingMessage = true;
                        }
                        if (this.PendingMessages.Count <= 0)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("APIHeal", "_", "raid_spr", "breakawayCardIDs");
                            return false;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        // Set to true before the request, so if RequestReceiptCheck leaves it
                        // unchanged the waiting branch is skipped in this call.
                        PurchaseFlow.hasPendingFiles = true;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep06), PurchaseFlow.ProcessPendingRoutine);
                    }
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            // State 8 is unhandled, so the next call returns false from default.
                            this.State = 8;
                        }
                        return true;
                    }
                    if (Api.GetLastErrorCodeRaw() != 0u)
                    {
                        this.HasPendingMessage = true;
                        this.FinishCheck("APIHeal", "_", "raid_spr", "breakawayCardIDs");
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Tail: isProcessing is cleared and State is set to 1, so the next call scans again.
            PurchaseFlow.isProcessing = false;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 1;
            }
            return true;
        }
        public void MarkDisposedByEffect()
        {
            this.disposed = true;
            this.State = -1;
        }
        [SpecialName]
        private object ReadCurrentEntry()
        {
            return this.Current15;
        }
        public void ClearDisposedByStep()
        {
            this.disposed = false;
            this.State = -1;
        }
        [SpecialName]
        private object ReadCurrentResult()
        {
            return this.Current15;
        }
        /// <summary>
        /// Throws NotSupportedException, as do Reset, Reset38, ResetFallback and ResetGuard.
        /// </summary>
        public void ResetFromGeneric()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Explicit IEnumerator&lt;object&gt;.Current, returning the same Current15 as the
        /// non-generic property.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return this.Current15;
            }
        }
        public void MarkDisposedByDeck()
        {
            this.disposed = true;
            this.State = -1;
        }
        /// <summary>
        /// Variant for the "_" pattern, with true as the last ListFiles argument and
        /// ApplyPurchaseStep04 as the callback. While waiting and after the tail it returns false;
        /// the finishing exits return true.
        /// </summary>
        public bool MoveNextCharaHeight()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    ScreenManager.LoadingSubCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        this.HasPendingMessage = false;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "_", ref this.PendingMessages, true);
                        }
                        else
                        {
                            this.HasPendingMessage = false;
                        }
                        if (this.PendingMessages.Count <= 0)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            this.FinishCheck("chara_height", "ArmySelect", "personal_value_total", "({0}/{1})");
                            return true;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        PurchaseFlow.hasPendingFiles = false;
                        // Reads the entry at index 1, the second path ListFiles returned, where
                        // the other variants read index 0.
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[1];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep04), PurchaseFlow.ProcessPendingRoutine);
                    }
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            // While the flag is false this sets State to 1, so the following call
                            // scans again and issues a new request instead of polling at step 2.
                            this.State = 1;
                        }
                        return false;
                    }
                    if (Api.GetLastErrorCodeRaw() != 0u)
                    {
                        this.HasPendingMessage = false;
                        this.FinishCheck("chara_height", "ArmySelect", "personal_value_total", "({0}/{1})");
                        return true;
                    }
                    break;
                default:
                    return true;
            }
            // Tail: isProcessing is set true and State returns to 0.
            PurchaseFlow.isProcessing = true;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 0;
            }
            return false;
        }
        public void MarkDisposedByTutorial()
        {
            this.disposed = true;
            this.State = -1;
        }
        public void MarkDisposedByColor()
        {
            this.disposed = true;
            this.State = -1;
        }
        public void ResetFallback()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Implements IEnumerator.MoveNext, so this is the step an enumerator consumer drives. It
        /// lists entries with the "*" pattern and uses ApplyPurchaseStep09 as the callback.
        /// </summary>
        public bool MoveNext()
        {
            uint step = (uint)this.State;
            this.State = -1;
            switch (step)
            {
                case 0u:
                    // Step 0 calls LoadingAddCount, then the tail moves the instance to State 1
                    // and returns true.
                    ScreenManager.LoadingAddCount();
                    break;
                case 1u:
                case 2u:
                    if (step == 1u)
                    {
                        // No popup by default; a missing billing directory sets it so the
                        // empty-list exit shows the billing error popup.
                        this.HasPendingMessage = false;
                        this.PendingMessages = new ArrayList();
                        if (PurchaseFlow.BillingDirectoryExists())
                        {
                            TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "*", ref this.PendingMessages, false);
                        }
                        else
                        {
                            this.HasPendingMessage = true;
                        }
                        if (this.PendingMessages.Count <= 0)
                        {
                            PurchaseFlow.DeleteBillingDirectory();
                            // Passes the billing error keys, each paired with its text, for
                            // FinishCheck to look up; returning false ends the enumeration.
                            this.FinishCheck("billing_error_title", "注意", "billing_purchase_error_message", "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。");
                            return false;
                        }
                        this.PurchaseStateHolder = new PurchaseFlow.FinishPurchaseIterator.PurchaseContext2();
                        PurchaseFlow.hasPendingFiles = false;
                        this.PurchaseStateHolder.PurchaseJson = (string)this.PendingMessages[0];
                        this.PurchaseContext = PurchaseFlow.LoadReceiptFile(this.PurchaseStateHolder.PurchaseJson);
                        this.PurchaseStateHolder.ProductId = string.Empty;
                        this.Purchase = (this.PurchaseContext as Prime31.GooglePurchase);
                        this.PurchaseStateHolder.ProductId = this.Purchase.productId;
                        PurchaseFlow.RequestReceiptCheck(this.Purchase, PurchaseFlow.currentSettlementId, new System.Action<object>(this.PurchaseStateHolder.ApplyPurchaseStep09), PurchaseFlow.ProcessPendingRoutine);
                    }
                    // Worked case: at State 1 with two receipts listed, the first is loaded and
                    // checked. If the flag is still false, State becomes 2 and the call returns
                    // true. Each later call at State 2 repeats only this test until the flag turns
                    // true.
                    if (!PurchaseFlow.hasPendingFiles)
                    {
                        this.Current15 = null;
                        if (!this.disposed)
                        {
                            this.State = 2;
                        }
                        return true;
                    }
                    // A nonzero Api.AssetVersion sets HasPendingMessage, shows the popup through
                    // FinishCheck and returns false.
                    if (Api.AssetVersion != 0u)
                    {
                        this.HasPendingMessage = true;
                        this.FinishCheck("billing_error_title", "注意", "billing_purchase_error_message", "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。");
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Tail: isProcessing is cleared, State is set to 1 and the call returns true, so the
            // next call scans the directory again.
            PurchaseFlow.isProcessing = false;
            this.Current15 = null;
            if (!this.disposed)
            {
                this.State = 1;
            }
            return true;
        }
        public void MarkDisposedByCharaHeight()
        {
            this.disposed = true;
            this.State = -1;
        }
        public void ResetGuard()
        {
            throw new System.NotSupportedException();
        }
        public void ClearDisposedByEffect()
        {
            this.disposed = false;
            this.State = -1;
        }
        /// <summary>
        /// Shared finish for every variant: it decides between the error popup and OnDismissed,
        /// then leaves the instance finished.
        /// </summary>
        private void FinishCheck(string titleKey, string titleText, string messageKey, string messageText)
        {
            // Calls ScreenManager.LoadingSubCount on every finish, including in the variants whose
            // step 0 called LoadingAddCount.
            ScreenManager.LoadingSubCount();
            if (this.HasPendingMessage)
            {
                // Each title and message is fetched with TextCatalog.GetText from a key and its
                // paired text. OnConfirmed goes in as the third argument and null as the fourth.
                PurchaseFlow.ShowErrorPopup(TextCatalog.GetText(titleKey, titleText), TextCatalog.GetText(messageKey, messageText), this.OnConfirmed, null);
            }
            else if (this.OnDismissed != null)
            {
                // OnDismissed runs only when no popup is shown and it is not null.
                this.OnDismissed();
            }
            // Forces the finished state regardless of disposed, so every later step call goes to
            // default.
            this.State = -1;
        }
    }
}
