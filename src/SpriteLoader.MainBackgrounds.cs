using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader {
    private sealed partial class EventRuleEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        object IEnumerator.Current {
            [DebuggerHidden]
            get { return CurrentValue; }
        }

        /// <summary>
        /// Sixteen relay methods with one signature, each forwarding its arguments unchanged to the
        /// shared Callback, so a load delegate can be bound to this object's instance methods
        /// instead of to Callback itself.
        /// </summary>
        private sealed class EventTypeCallbackRelay
        {
            /// <summary>
            /// Every relay method invokes this, so it must be set before any relay is handed out.
            /// </summary>
            internal Action<ulong, AssetHandle, Sprite> Callback;

            public EventTypeCallbackRelay() { }

            internal void RelaySprite01(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite02(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite03(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite04(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite05(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite06(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite07(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite08(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite09(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite10(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite11(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite12(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite13(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite14(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite15(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
            internal void RelaySprite16(ulong key, AssetHandle handle, Sprite sprite) { Callback(key, handle, sprite); }
        }
    }

    private sealed partial class AssetLoadEnumerator9 : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// Packed lookup key for the current load, rebuilt in each state that starts a load.
        /// </summary>
        internal ulong AssetKey;
        /// <summary>
        /// Number parsed from the part of AssetName after its last underscore, for example
        /// "mainbg_07" gives 7.
        /// </summary>
        internal uint ItemId;
        internal string AssetName;
        internal string AssetPath;
        internal Action<ulong, AssetHandle, Sprite> OnLoaded;
        internal object CoroutineHandle;
        internal bool Disposed;
        /// <summary>
        /// Resume point for MoveNext: 0 starts the named load, 1 checks its result and may start
        /// the fallback, and anything else means finished.
        /// </summary>
        internal int State;
        private SpriteCallbackRelay CallbackHolder;

        private sealed class SpriteCallbackRelay {
            internal Action<ulong, AssetHandle, Sprite> Callback;
            internal Sprite LoadedSprite;
            internal AssetLoadEnumerator9 Owner;

            /// <summary>
            /// Forwards only non-null sprites to the caller but records every result, null
            /// included, so state 1 can tell whether the named load produced anything.
            /// </summary>
            internal void RelaySprite27(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null)
                    Callback(key, handle, sprite);
                LoadedSprite = sprite;
            }
        }

        [DebuggerHidden]
        public AssetLoadEnumerator9() { }

        [DebuggerHidden]
        public void Reset() { throw new NotSupportedException(); }

        public bool MoveNext() {
            // State is set to -1 before any work, so an exception thrown mid-step leaves the
            // enumerator finished instead of repeating the step.
            uint currentState = (uint)State;
            State = (-1);
            switch (currentState) {
                case 0u: {
                    CallbackHolder = new SpriteCallbackRelay();
                    CallbackHolder.Owner = this;
                    CallbackHolder.Callback = OnLoaded;
                    AssetKey = 0uL;
                    ItemId = 0u;
                    // A null or empty name falls back to "mainbg_01", which parses to ItemId 1.
                    if (string.IsNullOrEmpty(AssetName))
                        AssetName = "mainbg_01";
                    // With no underscore LastIndexOf gives -1, so the whole name is parsed; a
                    // suffix that is not a plain unsigned number makes uint.Parse throw.
                    ItemId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
                    AssetKey = AssetHandle.PackKey(40u, 25u, ItemId, 6u, 3u);
                    AssetPath = "main_bg/" + AssetName;
                    // Cleared before the load starts so that state 1 sees only the result of this
                    // load.
                    CallbackHolder.LoadedSprite = null;
                    // The started coroutine becomes Current; when Unity drives this enumerator,
                    // yielding it delays the next MoveNext until that load finishes.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetKey, CallbackHolder.RelaySprite27));
                    // After Dispose the state stays -1, so the next MoveNext returns false.
                    if (!Disposed)
                        State = 1;
                    return true;
                }
                case 1u: {
                    // Default fallback if the initial resolve returned nothing
                    if (CallbackHolder.LoadedSprite == null) {
                        AssetPath = "main_bg/mainbg_01";
                        // The key is rebuilt from the ItemId parsed in state 0, not from the
                        // fallback name.
                        AssetKey = AssetHandle.PackKey(40u, 25u, ItemId, 6u, 3u);
                        // This load passes the raw Callback rather than the relay, so its result
                        // reaches the caller directly, a null sprite included, and LoadedSprite is
                        // not updated.
                        CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetKey, CallbackHolder.Callback));
                        if (!Disposed)
                            State = 2;
                        return true;
                    }
                    return false;
                }
                default:
                    return false;
            }
        }

        [DebuggerHidden]
        object IEnumerator.Current { get { return CoroutineHandle; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        object IEnumerator<object>.Current {
            [DebuggerHidden]
            get { return CoroutineHandle; }
        }

        [DebuggerHidden]
        public void Dispose() {
            Disposed = true;
            State = (-1);
        }
    }
}
