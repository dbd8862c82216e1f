/*
 * Shows an error popup as a step that can be polled, and writes purchase records. FlowEnumerator
 * shows the popup on its first MoveNext and passes FlowStep.FinishStepDone1 as the popup's
 * callback. Each later MoveNext yields null until that callback sets Done, and then enumeration
 * ends. CallbackInvoker clears the active popup, runs an action, then raises OnComplete.
 * PurchaseWriter writes a key followed by a purchase's fields in a fixed order.
 */
#pragma warning disable 109
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
    private sealed partial class CallbackInvoker
    {
        internal void RunAndNotifyBilling(Action action)
        {
            activeMessagePopup = null;
            action();
            if (OnComplete != null)
                OnComplete();
        }
    }

    private sealed class FlowEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string ProductId;
        internal string ItemType;
        internal string RequestCode;
        internal Action OnComplete;
        internal object Current;
        internal bool Disposed;
        internal int State;
        private FlowStep step;

        public bool MoveNext()
        {
            // State 0 starts the flow and 1 resumes polling. Setting -1 first means any other
            // value, including the value after Dispose, returns false.
            int previous = State;
            State = -1;
            switch (previous)
            {
                case 0:
                    step = new FlowStep();
                    step.OnComplete = OnComplete;
                    step.Done = false;
                    ShowErrorPopup(ProductId, ItemType, step.FinishStepDone1, RequestCode);
                    break;
                case 1:
                    break;
                default:
                    return false;
            }

            // If the callback has already run by this point, the first MoveNext returns false
            // without yielding anything.
            if (step.Done)
                return false;

            Current = null;
            // Once disposed, State stays -1, so the next call ends enumeration.
            if (!Disposed)
                State = 1;
            return true;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            Disposed = true;
            State = -1;
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        object IEnumerator<object>.Current
        {
            get { return Current; }
        }

        private sealed class FlowStep
        {
            internal bool Done;
            internal Action OnComplete;

            internal void FinishStepDone1()
            {
                Done = true;
                // OnComplete is called without a null check, so the flow needs a non-null
                // callback.
                OnComplete();
            }
        }
    }

    private sealed partial class PurchaseWriter
    {
        internal ulong Key;
        internal object Purchase;

        internal void WritePurchaseRecord(FileHelper.IFileWriter writer)
        {
            writer.Write14(Key);
            // The `as` cast gives null for any other type, so Purchase must hold a GooglePurchase.
            Prime31.GooglePurchase purchase = Purchase as Prime31.GooglePurchase;
            writer.Write16(purchase.packageName);
            // Null optional fields are written as empty strings, which keeps the field sequence
            // identical for every record.
            writer.Write16(purchase.orderId != null ? purchase.orderId : string.Empty);
            writer.Write16(purchase.productId);
            writer.Write16(purchase.developerPayload != null ? purchase.developerPayload : string.Empty);
            writer.Write16(purchase.type != null ? purchase.type : string.Empty);
            writer.Write18(purchase.purchaseTime);
            writer.Write19((int)purchase.purchaseState);
            writer.Write16(purchase.purchaseToken);
            writer.Write16(purchase.signature);
            writer.Write16(purchase.originalJson);
        }
    }
}
