/*
 * Starts at most one sprite load per FollowListSpriteLoader instance and passes delivered sprites
 * on through LoadCallbackHolder. A first step parses a number out of Source and packs it with
 * fixed values into ResourceId through AssetHandle. It then prefixes Source to form RequestPath,
 * starts SpriteLoader.LoadSprite on SpriteLoader.CoroutineRunner and keeps the returned handle as
 * Current. MoveNext and the Load* methods are alternative step methods over the same fields; they
 * differ in marker, offset, prefix, packing call and constants, and return value. State moves from
 * 0 to 1 to -1, and none of these methods writes 0 again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader {
    private sealed partial class AssetLoadEnumerator6 {
        private sealed partial class LoadCallbackHolder {
            /// <summary>
            /// The cast to UnityEngine.Object makes the comparison use Unity's overloaded equality,
            /// so a sprite whose native object was destroyed counts as null and is not passed to
            /// Callback. LoadedSprite is assigned after the check in every case, so a null delivery
            /// overwrites an earlier sprite with null.
            /// </summary>
            internal void OnSpriteLoaded(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
                if((UnityEngine.Object) sprite != (UnityEngine.Object) null) {
                    Callback.Invoke(id, handle, sprite);
                }

                LoadedSprite = sprite;
            }

            /// <summary>
            /// Same effect as OnSpriteLoaded. The id and handle go to Callback exactly as received,
            /// and nothing here checks them.
            /// </summary>
            internal void OnSpriteReady(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
                if((UnityEngine.Object) sprite != (UnityEngine.Object) null) {
                    Callback.Invoke(id, handle, sprite);
                }

                LoadedSprite = sprite;
            }

            /// <summary>
            /// Callback runs before LoadedSprite is updated. Code inside the callback that reads
            /// LoadedSprite therefore still sees the previous value, and an exception from Callback
            /// leaves LoadedSprite unchanged.
            /// </summary>
            internal void OnSpriteDelivered(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
                if((UnityEngine.Object) sprite != (UnityEngine.Object) null) {
                    Callback.Invoke(id, handle, sprite);
                }

                LoadedSprite = sprite;
            }

            /// <summary>
            /// A non-null sprite with a null Callback throws NullReferenceException from Invoke
            /// before LoadedSprite is written. A null sprite never touches Callback.
            /// </summary>
            internal void OnSpriteAvailable(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
                if((UnityEngine.Object) sprite != (UnityEngine.Object) null) {
                    Callback.Invoke(id, handle, sprite);
                }

                LoadedSprite = sprite;
            }

            /// <summary>
            /// A null or destroyed sprite produces no callback here. Only LoadedSprite, now null,
            /// records that this call happened.
            /// </summary>
            internal void OnSpriteResolved(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
                if((UnityEngine.Object) sprite != (UnityEngine.Object) null) {
                    Callback.Invoke(id, handle, sprite);
                }

                LoadedSprite = sprite;
            }
        }
    }
    private sealed partial class FollowListSpriteLoader : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Key for the requested sprite, rebuilt in a step from ParsedId through
        /// AssetHandle.PackKey or PackHeader. The 0 or 1 written just before packing is what
        /// remains if Substring or uint.Parse throws.
        /// </summary>
        internal ulong ResourceId;
        /// <summary>
        /// Text the caller assigns before the first step; both ParsedId and RequestPath are derived
        /// from it. A null value makes the first step throw NullReferenceException at LastIndexOf,
        /// before any load starts.
        /// </summary>
        internal string Source;
        /// <summary>
        /// Digits taken from Source at an offset from the last match of a step-specific marker. The
        /// range is uint only: text above 4294967295 throws OverflowException, and text with
        /// non-digits throws FormatException.
        /// </summary>
        internal uint ParsedId;

        /// <summary>
        /// Fixed prefix followed by the whole Source, passed to LoadSprite as the path.
        /// </summary>
        internal string RequestPath;

        /// <summary>
        /// None of these methods invokes it; it is only handed unchanged to LoadSprite.
        /// </summary>
        internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> Callback;

        /// <summary>
        /// Whatever CoroutineRunner.StartCoroutine returned. Both Current properties and every
        /// GetBoxedCurrent method return it, and it stays null until some step runs case 0.
        /// </summary>
        internal object CoroutineHandle;

        /// <summary>
        /// Read once per load, right after StartCoroutine returns; when it is true, State stays -1
        /// and the next step reports the end. Stop-style methods set it, and resume-style methods
        /// clear it.
        /// </summary>
        internal bool IsStopped;

        /// <summary>
        /// Starts at 0 because the field has no initializer, becomes 1 after a load is started, and
        /// -1 once finished or stopped. Steps read it as uint, so -1 becomes 4294967295 and matches
        /// no case.
        /// </summary>
        internal int State;

        /// <summary>
        /// Returns CoroutineHandle, the same value both Current properties give, without changing
        /// State or IsStopped.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent1() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws NotSupportedException on every call and leaves State and IsStopped as they were.
        /// </summary>
        public void UnsupportedPrepare() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Moves the instance to its finished state: the next step of any kind reads 4294967295,
        /// matches no case and returns false. The load already started keeps running, because this
        /// method does not pass CoroutineHandle to StopCoroutine.
        /// </summary>
        public void RequestStop() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Same writes as RequestStop, so repeated calls, or a call after the load finished, leave
        /// the same state.
        /// </summary>
        public void CancelLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void AbortLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent2() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent3() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Clears IsStopped yet still writes -1, so the instance does not load again. The flag
        /// matters only in case 0, which needs State 0.
        /// </summary>
        public void ResumeLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        /// <summary>
        /// Same writes as RequestStop.
        /// </summary>
        public void SkipLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent6() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Step method with marker "follow", offset 1 and prefix "main_bg/". It keeps MoveNext's
        /// two-state pattern but is not reached through IEnumerator, so a caller must invoke it
        /// directly on a fresh instance.
        /// </summary>
        public bool LoadMainBackground() {
            // Writing -1 before the switch means an exception from Substring or uint.Parse in case
            // 0 leaves the instance finished rather than ready to retry.
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    // A Source without "follow" gives LastIndexOf -1, which the offset turns into
                    // 0, so the whole text is parsed: "42" becomes 42 and RequestPath
                    // "main_bg/42". With the marker present, parsing begins one character after
                    // the first letter of its last match.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("follow") + 0x1));
                    this.ResourceId = AssetHandle.PackKey(0xFFFFFF84U, 0x3EU, this.ParsedId, 0x2U, 0x6U);
                    this.RequestPath = "main_bg/" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    // The check comes after StartCoroutine returns, so a stop call made while
                    // StartCoroutine was running keeps State at -1, and the next step ends at
                    // once.
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // The true result yields the started load once, with CoroutineHandle as
                    // Current. The next step finds State 1, writes -1 and returns false.
                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void HaltLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedSuspend() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Marker "battlemenu_ereainfo_mission" with offset 0, packed through
        /// AssetHandle.PackHeader rather than PackKey.
        /// </summary>
        public bool LoadUseIdSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    // With offset 0, a Source lacking the marker gives Substring(-1), which throws
                    // ArgumentOutOfRangeException. A Source containing it hands uint.Parse text
                    // that starts at the marker's first letter.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("battlemenu_ereainfo_mission") + 0x0));
                    this.ResourceId = AssetHandle.PackHeader(0xFFFFFFFEU, 0x5FU, this.ParsedId, 0x0U, 0x3U);
                    // The braces are literal characters, because the prefix is concatenated, not
                    // formatted: Source "ab" gives "UseID={0}ab".
                    this.RequestPath = "UseID={0}" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public bool LoadTurnIdSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    // ResourceId starts from 0 here rather than 1, and that value survives only if
                    // the parse below throws.
                    this.ResourceId = ((ulong) 0x0U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("beginner_mission_receive_type") + 0x0));
                    // Only ParsedId varies between calls, so Sources whose digits parse to the
                    // same number share a ResourceId: "007" and "7" both give 7.
                    this.ResourceId = AssetHandle.PackHeader(0xFFFFFF8CU, 0xFFFFFF90U, this.ParsedId, 0x4U, 0x1U);
                    this.RequestPath = "turnID" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public bool LoadZeroPaddedSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("OK") + 0x0));
                    this.ResourceId = AssetHandle.PackKey(0x6DU, 106U, this.ParsedId, 0x2U, 0x2U);
                    // RequestPath is built from the whole Source, not from ParsedId, so the three
                    // zeros come before the original text whatever number was parsed.
                    this.RequestPath = "000" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void UnsupportedRewind() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent4() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent5() {
            return this.CoroutineHandle;
        }

        public bool LoadBattleNumSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("chara_face") + 0x0));
                    this.ResourceId = AssetHandle.PackHeader(0x74U, 0x43U, this.ParsedId, 0x7U, 0x7U);
                    this.RequestPath = "battle_num" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // Case 0 returns false even though the load has started and State may be 1. A
                    // loop driven by this method therefore ends without reading CoroutineHandle,
                    // and a second call still moves State from 1 to -1.
                    return false;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void UnsupportedSeek() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent7() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Writes the same values as RequestStop; nothing here records which stop method was used.
        /// </summary>
        public void EndIteration() {
            this.IsStopped = true;
            this.State = -1;
        }

        public bool LoadBillingErrorTitleSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    // Offset 1 with marker "userItemDataList": a Source such as "3" that lacks the
                    // marker is parsed whole to 3, giving RequestPath
                    // "billing_ios_store_upd_error_ttl3".
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("userItemDataList") + 0x1));
                    this.ResourceId = AssetHandle.PackKey(0xFFFFFF89U, 0xFFFFFF80U, this.ParsedId, 0x5U, 0x1U);
                    this.RequestPath = "billing_ios_store_upd_error_ttl" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent8() {
            return this.CoroutineHandle;
        }

        public void UnsupportedClone() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent9() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent10() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent11() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent12() {
            return this.CoroutineHandle;
        }

        public bool LoadDailyMissionSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("story/") + 0x0));
                    this.ResourceId = AssetHandle.PackKey(0xFFFFFFFDU, 0x7AU, this.ParsedId, 0x6U, 0x0U);
                    this.RequestPath = "dailyMissionDetailList" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    // Writing 1 here means that a later step, if there is one, only ends the
                    // iteration, without a new parse or a new StartCoroutine.
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // Returning false here differs from MoveNext and LoadMainBackground. A caller
                    // treating the result as a yielded item sees none, although LoadSprite was
                    // already started.
                    return false;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void TerminateLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedSnapshot() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedRestore() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedPause() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedRelease() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedFlush() {
            throw new System.NotSupportedException();
        }

        public bool LoadLoginHashSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    // Marker "cardStatus" with offset 0, so Source must contain it or
                    // Substring(-1) throws before any load starts.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("cardStatus") + 0x0));
                    this.ResourceId = AssetHandle.PackKey(0x1EU, 0xFFFFFF85U, this.ParsedId, 0x1U, 0x6U);
                    this.RequestPath = "loginHash" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void MarkStopped() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Does not wait for the load; it finishes the enumerator at once, like RequestStop.
        /// </summary>
        public void StopAfterLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void InterruptLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedMerge() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent32() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent33() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent34() {
            return this.CoroutineHandle;
        }

        public void FinishLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent35() {
            return this.CoroutineHandle;
        }

        public void UnsupportedSplit() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedTrim() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The IEnumerator implementation, sharing State with the Load* methods. Whichever step
        /// method runs first on an instance starts the only load; every later step, this one
        /// included, returns false after at most one move from State 1 to -1.
        /// </summary>
        public bool MoveNext() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    // Source "support_12" has its last "_" at index 7, so Substring(8) is "12" and
                    // ParsedId is 12. For "a_b_3" only the last underscore counts and 3 is parsed,
                    // and with no underscore the start is 0, so "15" parses whole to 15.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("_") + 0x1));
                    this.ResourceId = AssetHandle.PackKey(0x13U, 0x10U, this.ParsedId, 0x6U, 0x3U);
                    // For "support_12" the path is "event/support/support_12"; Source is appended
                    // as given, including the part that supplied the number.
                    this.RequestPath = "event/support/" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // With IsStopped set during StartCoroutine, State stays -1, so this true is
                    // followed directly by false.
                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public bool LoadEtcSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("gacha_once_limit_popup_content") + 0x0));
                    this.ResourceId = AssetHandle.PackKey(0x7CU, 0xFFFFFF94U, this.ParsedId, 0x8U, 0x1U);
                    this.RequestPath = "Etc" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // Like LoadBattleNumSprite, this method reports false from the starting step.
                    return false;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void UnsupportedGrow() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent13() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent14() {
            return this.CoroutineHandle;
        }

        public void UnsupportedShift() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent15() {
            return this.CoroutineHandle;
        }

        public void CompleteLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void DropLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedSwap() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent16() {
            return this.CoroutineHandle;
        }

        public void UnsupportedCopy() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent17() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent18() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent19() {
            return this.CoroutineHandle;
        }

        public void EndLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedLock() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears IsStopped but leaves State at -1, so the next step still returns false.
        /// </summary>
        public void ReopenLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void ClearLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void ReleaseLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// State becomes -1, not 0, so no step reaches case 0 again after this call.
        /// </summary>
        public void RestartLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void StopLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void FinalizeLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        public void UnsupportedUnlock() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedWrite() {
            throw new System.NotSupportedException();
        }

        public void UnsupportedRead() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent24() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent25() {
            return this.CoroutineHandle;
        }

        public void ContinueLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void RearmLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void PrepareLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void UnsupportedOpen() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent26() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Leaves every field at its default: State 0, IsStopped false, and Source, Callback and
        /// CoroutineHandle null. Source must be assigned before the first step, or LastIndexOf
        /// throws NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public FollowListSpriteLoader() {
        }

        public bool LoadBracketedSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("MenuPrefabs/WebviewCommon") + 0x0));
                    this.ResourceId = AssetHandle.PackHeader(0xFFFFFFE1U, 0xFFFFFFC7U, this.ParsedId, 0x6U, 0x0U);
                    // As with the UseID prefix, the braces stay literal: Source "x" gives
                    // "[{0}]x".
                    this.RequestPath = "[{0}]" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void StartLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void UnsupportedClose() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent21() {
            return this.CoroutineHandle;
        }

        public void UnsupportedBind() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent22() {
            return this.CoroutineHandle;
        }

        public void UnsupportedUnbind() {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent23() {
            return this.CoroutineHandle;
        }

        public bool LoadMissionStarIconSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    // Marker "quest_start" with offset 1, so a Source without the marker is parsed
                    // whole.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("quest_start") + 0x1));
                    this.ResourceId = AssetHandle.PackHeader(0xFFFFFFC7U, 0x39U, this.ParsedId, 0x5U, 0x3U);
                    this.RequestPath = "btl_icon_s_mission_star_off" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    // The starting step reports false here as well, with State left at 1 unless
                    // IsStopped was set.
                    return false;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent20() {
            return this.CoroutineHandle;
        }

        public bool LoadAppVersionSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    // Same marker as LoadCardSprite but offset 1, so for the same Source the two
                    // methods start parsing one character apart.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("rewardDataList") + 0x1));
                    this.ResourceId = AssetHandle.PackHeader(0xFFFFFF86U, 0xFFFFFF8DU, this.ParsedId, 0x2U, 0x8U);
                    this.RequestPath = "appVersion" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return false;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void UnsupportedDisconnect() {
            throw new System.NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns CoroutineHandle: null before any step has run case 0, and the StartCoroutine
        /// result afterwards, even once the instance is stopped. Reading it never changes State.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return this.CoroutineHandle;
            }
        }

        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return this.CoroutineHandle;
            }
        }

        public void ConcludeLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Clears IsStopped and writes -1; no load is started or allowed by this call.
        /// </summary>
        public void ArmLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent27() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent28() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent29() {
            return this.CoroutineHandle;
        }

        public void ReadyLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public void ActivateLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        public bool LoadCardSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x1U);
                    // Offset 0 here versus 1 in LoadAppVersionSprite, and ResourceId comes from
                    // PackKey instead of PackHeader.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("rewardDataList") + 0x0));
                    this.ResourceId = AssetHandle.PackKey(0x47U, 0x31U, this.ParsedId, 0x8U, 0x1U);
                    this.RequestPath = "card/" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public bool LoadPopupDescriptionSprite() {
            uint state = (uint) this.State;
            this.State = -1;

            switch(state) {
                case 0:
                    this.ResourceId = ((ulong) 0x0U);
                    // Marker "(" with offset 1: "icon(4" has "(" at index 4, so Substring(5) is
                    // "4" and ParsedId is 4. For "icon(4)" the ")" is kept and uint.Parse throws
                    // FormatException.
                    this.ParsedId = uint.Parse(this.Source.Substring(this.Source.LastIndexOf("(") + 0x1));
                    this.ResourceId = AssetHandle.PackKey(0xFFFFFFD0U, 0xFFFFFFA4U, this.ParsedId, 0x6U, 0x8U);
                    this.RequestPath = "PopupDescription" + this.Source;
                    this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.RequestPath, this.ResourceId, this.Callback));
                    if(!this.IsStopped) {
                        this.State = 1;
                    }

                    return true;
                case 1:
                    this.State = -1;
                    break;
            }

            return false;
        }

        public void DismissLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Throws NotSupportedException and changes no field.
        /// </summary>
        public void UnsupportedConnect() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears IsStopped only in effect; with State at -1, a following step still returns false.
        /// </summary>
        public void RunLoad() {
            this.IsStopped = false;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent30() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetBoxedCurrent31() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same writes as RequestStop.
        /// </summary>
        public void CloseLoad() {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Like ArmLoad and StartLoad, it starts no load; it clears IsStopped and sets State to -1.
        /// </summary>
        public void BeginLoad() {
            this.IsStopped = false;
            this.State = -1;
        }
    }
}
