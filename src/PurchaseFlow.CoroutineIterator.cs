public static partial class PurchaseFlow
{
    private sealed partial class CoroutineIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        internal object current;
        internal bool IsDisposed;
        /// <summary>
        /// Holds the resume point: 0 starts the flow, 1 follows the confirmation popup, 2 and 3 are
        /// the waiting loop, and -1 means finished or mid-step.
        /// </summary>
        internal int state;
        private LoopFlags flags;
        /// <summary>
        /// Created on first use and reused, so later runs pass the same empty callback to the popup
        /// routine.
        /// </summary>
        private static System.Action cachedAction;

        private static void NoOpAction12()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // Cannot be rewound; running the flow again takes a new instance.
            throw new System.NotSupportedException();
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public CoroutineIterator()
        {
        }

        public bool MoveNext()
        {
            // State is set to -1 before dispatching, so an exception inside a step leaves the
            // iterator finished; -1 cast to uint falls to default and returns false.
            uint num = (uint)state;
            state = -1;
            switch (num)
            {
            case 0:
                flags = new LoopFlags();
                BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
                string title = TextCatalog.GetText("billing_Confirmation", "購入確認");
                string message = TextCatalog.GetText("billing_Confirmation_message", "未処理の決済アイテムがあるため、\n決済処理を再開します。\n\n※この処理による新たな課金は発生いたしません。");
                if (cachedAction == null)
                {
                    cachedAction = NoOpAction12;
                }
                // Yielding the Coroutine that StartCoroutine returns makes Unity wait until the
                // popup routine completes.
                current = manager.StartCoroutine(ShowErrorPopupRoutine(title, message, cachedAction, null));
                // Once disposed, state stays -1, so the next MoveNext returns false.
                if (!IsDisposed)
                {
                    state = 1;
                }
                return true;
            case 1:
                // IsReady becomes true before the finishing routine starts, and two members of
                // flags are handed to that routine.
                flags.IsReady = true;
                current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(
                    flags.ShowBillingFinishPopup,
                    flags.ClearFlagEnableGlobalG));
                if (!IsDisposed)
                {
                    state = 2;
                }
                return true;
            case 2:
            case 3:
                // Yields null, one frame under Unity, on every pass while IsReady is true; the
                // iterator ends only when it reads false.
                if (flags.IsReady)
                {
                    current = null;
                    if (!IsDisposed)
                    {
                        state = 3;
                    }
                    return true;
                }
                state = -1;
                return false;
            default:
                return false;
            }
        }
    }
}
