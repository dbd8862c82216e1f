public static partial class SpriteLoader {
    private sealed partial class AssetLoadEnumerator8 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        public bool MoveNext67() {
            // The cast to uint sends every negative State, including the finished value -1
            // (4294967295 as uint), to the default branch. A finished or disposed enumerator
            // therefore just returns false.
            uint stateMachineVariable = (uint)State;
            // State is set to -1 before any work, so if a step throws, the enumerator is left
            // finished. Only a branch that completes normally moves it on to a later state.
            State = -1;
            switch (stateMachineVariable) {
            case 0u:
                // A new holder is made on each start step. It is the only object shared between
                // this state machine and the load callback: the relay writes the result into it,
                // and case 1 reads it back.
                Holder = new SpriteLoader.AssetLoadEnumerator8.AssetCallbackHolder();
                Holder.Owner = this;
                // The caller's callback is copied into the holder so that the relay can forward
                // non-null sprites to it.
                Holder.OnLoaded = OnLoaded;
                AssetHash = 1ul;
                // The packed value becomes the key handed to LoadSprite for the first attempt. The
                // arguments are passed through as they are.
                AssetHash = AssetHandle.PackHeader(8u, 110u, 0u, 1u, 1u);
                // The field is changed in place. For example, "abc" becomes "pointabc", and the
                // prefix is added again each time state 0 runs.
                AssetName = "point" + AssetName;
                // The holder starts with no sprite, so case 1 sees null unless the relay has
                // stored a non-null result.
                Holder.LoadedSprite = null;
                // The load runs as a coroutine on CoroutineRunner. Its handle is kept in
                // CoroutineHandle and is what ReadCurrent returns. RelayLoadedSprite24 forwards a
                // non-null sprite and records every result in the holder.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetHash, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(Holder.RelayLoadedSprite24)));
                // Dispose and Stop set IsDisposed. When it is set, State stays -1, so the next
                // call ends the sequence instead of checking the result.
                if (!IsDisposed) {
                    State = 1;
                }
                // Returning true lets a caller yield once on the started coroutine before calling
                // again to check the result.
                return true;
            case 1u:
                // Sprite is a UnityEngine.Object, so this comparison uses Unity's overloaded
                // equality, which also treats a destroyed sprite as null.
                if (Holder.LoadedSprite == null) {
                    // The second attempt replaces the name outright rather than adding a prefix.
                    AssetName = "PopupFriendSearchResult";
                    AssetHash = AssetHandle.PackHeader(0u, 4294967273u, 8u, 8u, 3u);
                    // Here the caller's callback is passed directly, not through a relay. It
                    // receives the second result even if that result is null, and
                    // Holder.LoadedSprite is not updated.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetHash, Holder.OnLoaded));
                    if (!IsDisposed) {
                        // No case handles 6, so the call after this one reaches default and
                        // returns false.
                        State = 6;
                    }
                    return true;
                }
                // The first load delivered a sprite, so the sequence finishes without a second
                // attempt.
                State = -1;
                return false;
            // State 2 ends the sequence on the next call.
            case 2u:
                State = -1;
                return false;
            default:
                return false;
            }
        }
        /// <summary>
        /// This runs the same two-attempt sequence as MoveNext67, with a "0" prefix, a different
        /// packed key, relay 17 and a different second name. Its return values are inverted: false
        /// while a load is pending, and true once the sequence has finished or State is unknown.
        /// </summary>
        public bool TryLoadFallback() {
            uint stateMachineVariable = (uint)State;
            State = -1;
            switch (stateMachineVariable) {
            case 0u:
                Holder = new SpriteLoader.AssetLoadEnumerator8.AssetCallbackHolder();
                Holder.Owner = this;
                Holder.OnLoaded = OnLoaded;
                AssetHash = 1ul;
                // This step uses PackKey, where MoveNext67 uses PackHeader, to build the first
                // attempt's key.
                AssetHash = AssetHandle.PackKey(1u, 78u, 0u, 5u, 7u);
                // For example, "abc" becomes "0abc". The field keeps the prefixed value.
                AssetName = "0" + AssetName;
                Holder.LoadedSprite = null;
                // RelayLoadedSprite17 fills Holder.LoadedSprite, which case 1 tests to decide
                // whether the second attempt is needed.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetHash, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(Holder.RelayLoadedSprite17)));
                if (!IsDisposed) {
                    State = 1;
                }
                return false;
            case 1u:
                // A null here means the first load reported null, or its callback has not run yet.
                if (Holder.LoadedSprite == null) {
                    AssetName = "battle_result_eventpoint_title";
                    AssetHash = AssetHandle.PackHeader(6u, 4294967234u, 4u, 1u, 7u);
                    // As in MoveNext67, the second attempt reports straight to the caller's
                    // callback and does not update the holder.
                    CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetHash, Holder.OnLoaded));
                    if (!IsDisposed) {
                        // State 2 makes the next call reach case 2 and report completion.
                        State = 2;
                    }
                    return false;
                }
                // The first sprite arrived, so the sequence ends here and reports true.
                State = -1;
                return true;
            case 2u:
                State = -1;
                return true;
            default:
                // Unknown and finished states report true, the same as completion.
                return true;
            }
        }
        /// <summary>
        /// Disposing only stops this state machine from advancing. Nothing here stops the coroutine
        /// that is already running, and its callback can still fire.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            IsDisposed = true;
            State = -1;
        }
        /// <summary>
        /// Restarting is not supported, so a new sequence needs a new instance.
        /// </summary>
        public void Reset66() {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// This has the same effect as Dispose: it marks the enumerator disposed and finished.
        /// </summary>
        public void Stop() {
            IsDisposed = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent() {
            return CoroutineHandle;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentValue() {
            return CoroutineHandle;
        }
        /// <summary>
        /// It carries the caller's callback in, and the latest load result back out to the state
        /// machine that created it.
        /// </summary>
        sealed class AssetCallbackHolder {
            internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> OnLoaded;
            /// <summary>
            /// It is written by every relay call, including with null. It is read by the state
            /// machines to choose whether to try the second asset.
            /// </summary>
            internal UnityEngine.Sprite LoadedSprite;
            internal SpriteLoader.AssetLoadEnumerator8 Owner;
            /// <summary>
            /// Each relay forwards only non-null sprites but stores every result. If OnLoaded is
            /// null and a sprite arrives, Invoke throws before LoadedSprite is set.
            /// </summary>
            internal void RelayLoadedSprite01(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                // The assignment comes after the forward, so if the callback throws, the result is
                // never stored.
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite02(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite03(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite04(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite05(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite06(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite07(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            public AssetCallbackHolder() {
            }
            internal void RelayLoadedSprite08(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite09(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite10(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite11(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite12(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite13(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite14(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite15(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite16(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// TryLoadFallback passes this relay for its first attempt.
            /// </summary>
            internal void RelayLoadedSprite17(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite18(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite19(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite20(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite21(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite22(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite23(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// MoveNext67 passes this relay for its first attempt.
            /// </summary>
            internal void RelayLoadedSprite24(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite25(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite26(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite27(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite28(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite29(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite30(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite31(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite32(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite33(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite34(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite35(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite36(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite37(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite38(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite39(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite40(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite41(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelayLoadedSprite42(ulong key, AssetHandle handle, UnityEngine.Sprite sprite) {
                if (!(sprite == null)) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
    private sealed partial class EventRuleEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// This is the input name. The start step parses a number from it and then replaces it with
        /// a prefixed path.
        /// </summary>
        internal string AssetPath;
        /// <summary>
        /// It first holds the number parsed from AssetPath, then the packed key built from it.
        /// </summary>
        internal ulong LoadKey;
        internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> OnLoaded;
        /// <summary>
        /// This is the handle of the started coroutine, returned by Current and every GetHandle
        /// accessor.
        /// </summary>
        internal object CurrentValue;
        internal bool IsDisposed;
        /// <summary>
        /// A value of 0 means the start step has not run, 1 means waiting on the load, and -1 means
        /// finished or disposed.
        /// </summary>
        internal int State;
        /// <summary>
        /// A fresh relay is created on each start step, and its RelaySprite01 is the callback given
        /// to LoadSprite.
        /// </summary>
        private SpriteLoader.EventRuleEnumerator.EventTypeCallbackRelay callbackRelay;
        public void ResetUnsupported() {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle1() {
            return CurrentValue;
        }
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CurrentValue;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle2() {
            return CurrentValue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle3() {
            return CurrentValue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle4() {
            return CurrentValue;
        }
        /// <summary>
        /// This clears the disposed flag but also sets State to -1, so it does not rewind. The
        /// enumerator stays finished until State is set to 0 again.
        /// </summary>
        public void ResetDisposedFlag() {
            IsDisposed = false;
            State = -1;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            IsDisposed = true;
            State = -1;
        }
        /// <summary>
        /// It returns false while the load is pending and true once it has finished, which is the
        /// inverse of MoveNext.
        /// </summary>
        public bool TryLoadEventType() {
            uint stateMachineVariable = (uint)State;
            State = -1;
            switch (stateMachineVariable) {
            case 0u:
                callbackRelay = new SpriteLoader.EventRuleEnumerator.EventTypeCallbackRelay();
                callbackRelay.Callback = OnLoaded;
                // The tail starts just after the last match of the marker text. With no
                // match, LastIndexOf gives -1 and the whole name is parsed. Parse failures throw
                // just as in MoveNext.
                LoadKey = ulong.Parse(AssetPath.Substring(AssetPath.LastIndexOf("menu_com_title_battle") < 0 ? 0 : AssetPath.LastIndexOf("menu_com_title_battle") + "menu_com_title_battle".Length));
                // The parsed value is cut to its low 32 bits. For example,
                // "menu_com_title_battle12" parses to 12, while 4294967297 would become 1.
                LoadKey = AssetHandle.PackKey(4294967281u, 22u, (uint)LoadKey, 5u, 6u);
                // The prefix is added after parsing, so the parse above always sees the unprefixed
                // name.
                AssetPath = "eventType" + AssetPath;
                // RelaySprite01 on the new relay is the callback for this load. The coroutine
                // handle becomes CurrentValue.
                CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, LoadKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(callbackRelay.RelaySprite01)));
                // If the enumerator was disposed, State stays -1 and the next call reports
                // completion.
                if (IsDisposed != true) {
                    State = 1;
                }
                return false;
            case 1u:
                // The single load has been started and waited on, so the sequence is complete.
                State = -1;
                return true;
            default:
                return true;
            }
        }
        public void RejectReset() {
            throw new System.NotSupportedException();
        }
        public void RejectUnsupported() {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle5() {
            return CurrentValue;
        }
        public void Stop() {
            IsDisposed = true;
            State = -1;
        }
        /// <summary>
        /// MoveNext takes the digits after the last underscore, packs them into a key, prefixes the
        /// path and starts one load. For example, "rule_12" gives LastIndexOf 4, substring "12",
        /// key built from 12, and path "event/rule/rule_12".
        /// </summary>
        public bool MoveNext() {
            uint stateMachineVariable = (uint)State;
            State = -1;
            switch (stateMachineVariable) {
            case 0u:
                callbackRelay = new SpriteLoader.EventRuleEnumerator.EventTypeCallbackRelay();
                callbackRelay.Callback = OnLoaded;
                // With no underscore, LastIndexOf gives -1, so the whole name is parsed. A
                // trailing underscore leaves an empty string and ulong.Parse throws. Since State
                // is already -1, a throw leaves the enumerator finished.
                LoadKey = ulong.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
                // Only the low 32 bits of the parsed number reach PackKey.
                LoadKey = AssetHandle.PackKey(20u, 17u, (uint)LoadKey, 6u, 3u);
                AssetPath = "event/rule/" + AssetPath;
                // The relay is created just above, so each run gets its own callback target.
                CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, LoadKey, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(callbackRelay.RelaySprite01)));
                if (IsDisposed != true) {
                    State = 1;
                }
                // Returning true lets the caller yield on CurrentValue until the load coroutine
                // completes.
                return true;
            case 1u:
                State = -1;
                // The second call after a start ends the sequence.
                return false;
            default:
                return false;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// This behaves like ResetDisposedFlag: the flag is cleared, but State stays finished.
        /// </summary>
        public void ClearDisposedFlag() {
            IsDisposed = false;
            State = -1;
        }
        /// <summary>
        /// Fields start at their defaults. Unless State is set elsewhere, it starts at 0, so the
        /// first MoveNext or TryLoadEventType runs the start step.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public EventRuleEnumerator() {
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object GetHandle6() {
            return CurrentValue;
        }
    }
}
