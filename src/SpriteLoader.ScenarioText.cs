/*
 * Loads a text asset from the "scenario/" folder as a hand-written coroutine state machine. The
 * caller sets AssetName and onLoaded before the first MoveNext. That call starts LoadText on the
 * CoroutineRunner and yields the running coroutine once, and the text reaches onLoaded through
 * CallbackHolder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader {
    private sealed partial class AssetLoadIterator : IEnumerator, IDisposable, IEnumerator<object> {
        internal string AssetName;

        internal ulong AssetHash;

        internal Action<string> onLoaded;

        internal object CurrentValue;

        internal bool IsStopped;

        internal int state;

        private CallbackHolder callbackHolder;

        private sealed class CallbackHolder {
            internal Action<string> onLoaded;

            /// <summary>
            /// Drops the handle so LoadText's two-argument callback can feed the one-argument
            /// onLoaded.
            /// </summary>
            internal void ForwardReceiveText(AssetHandle handle, string text) {
                onLoaded(text);
            }
        }

        public AssetLoadIterator() {
        }

        public void Dispose() {
            IsStopped = true;
            state = -1;
        }

        public bool MoveNext() {
            int current = state;
            // Resetting state first makes any call after a finished step fall through and return
            // false.
            state = -1;
            switch (current) {
            case 0:
                callbackHolder = new CallbackHolder();
                callbackHolder.onLoaded = onLoaded;
                // AssetName is rewritten in place, so after the first step it holds the full path.
                AssetName = "scenario/" + AssetName;
                AssetHash = AssetHandle.PackKey(6u, 31u, 1u, 5u, 5u);
                CurrentValue = CoroutineRunner.StartCoroutine(LoadText(AssetName, AssetHash, new Action<AssetHandle, string>(callbackHolder.ForwardReceiveText)));
                // If Dispose already ran, state stays -1 and the next MoveNext ends the iteration.
                if (!IsStopped) {
                    state = 1;
                }
                return true;
            case 1:
                state = -1;
                break;
            }
            return false;
        }

        public void Reset() {
            throw new NotSupportedException();
        }

        object IEnumerator<object>.Current {
            get {
                return CurrentValue;
            }
        }

        object IEnumerator.Current {
            get {
                return CurrentValue;
            }
        }
    }
}
