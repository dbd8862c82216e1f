/*
 * Loads one sprite through a step-by-step load sequence that is advanced once per MoveNext call,
 * with a fallback. The first step parses a numeric id out of BaseName, builds a packed asset key
 * and a prefixed lookup key, and starts SpriteLoader.LoadSprite on the shared coroutine runner. On
 * the next call, if no sprite was recorded, it starts a second load with a fixed lookup key and a
 * different key built from the same id. A fresh LoadCallbackHolder per run passes non-null sprites
 * on to OnLoaded and records the last result, which is the only state linking the two steps. The
 * stop methods set IsStopped, and the resume methods clear it; both kinds set NextStep to -1, so
 * the sequence ends instead of continuing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader {
    private sealed partial class AssetLoadEnumerator6 {
        /// <summary>
        /// Packed key handed to LoadSprite. Step 0 sets it to a placeholder, then to the packed
        /// first-attempt key, and the fallback overwrites it again.
        /// </summary>
        internal ulong AssetKey;

        /// <summary>
        /// Source name that the id is parsed from and that is appended to the first-attempt lookup
        /// key. It must be set before the first MoveNext call, or Substring throws on null.
        /// </summary>
        internal string BaseName;

        /// <summary>
        /// Kept from step 0 so that the fallback key is built from the same id as the first
        /// attempt.
        /// </summary>
        internal uint ParsedId;

        /// <summary>
        /// Name passed to LoadSprite: a prefix plus BaseName for the first attempt, and a fixed
        /// string for the fallback.
        /// </summary>
        internal string LookupKey;

        /// <summary>
        /// Caller's completion callback. A run copies it into the holder at step 0, so changing it
        /// later does not affect a run that has started.
        /// </summary>
        internal Action<ulong, AssetHandle, Sprite> OnLoaded;

        /// <summary>
        /// Holds the coroutine most recently started on the runner. The fallback replaces the first
        /// attempt's handle.
        /// </summary>
        internal object CoroutineHandle;

        /// <summary>
        /// Set by the stop methods. If it becomes true before a step returns, NextStep stays -1 and
        /// the following MoveNext returns false.
        /// </summary>
        internal bool IsStopped;

        /// <summary>
        /// 0 starts a run, which is the default for a new instance. 1 checks the first result, 2
        /// ends the run, and -1 or any other value ends it at once.
        /// </summary>
        internal int NextStep;

        /// <summary>
        /// Shared with the started coroutine, which writes the load result here for the next step
        /// to read.
        /// </summary>
        private LoadCallbackHolder Context;

        /// <summary>
        /// Returns true while a load is pending and false once the sequence ends. Each call runs
        /// one step and yields back to the caller.
        /// </summary>
        public bool MoveNextMainStoryVoice() {
            int step = NextStep;
            // Setting -1 before any work means that a throw inside a step leaves the instance
            // finished instead of repeating the step.
            NextStep = -1;
            switch (step) {
            case 0:
                // A new holder per run, so a result from an earlier run cannot leak into this
                // run's fallback check.
                Context = new LoadCallbackHolder();
                Context.Callback = OnLoaded;
                AssetKey = 0uL;
                // The number comes from the text after the marker in BaseName. uint.Parse throws
                // FormatException when that text is empty or not all digits, and OverflowException
                // above uint.MaxValue. If the marker is absent, LastIndexOf returns -1 and the
                // text from the second character on is parsed.
                ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("ID") + 2));
                // For example, BaseName "voiceID12" gives LastIndexOf 5 and Substring(7) "12", so
                // ParsedId is 12, and that is packed with the four fixed fields.
                AssetKey = AssetHandle.PackHeader(49u, 78u, ParsedId, 1u, 6u);
                // With the example above, the lookup key is "MainStoryVoiceMenuvoiceID12".
                LookupKey = "MainStoryVoiceMenu" + BaseName;
                // Cleared before the load starts, so that a handler that has not run, or that
                // received null, both lead to the fallback.
                Context.LoadedSprite = null;
                // Only the first attempt goes through a holder handler, so a null result is
                // recorded but not passed on to OnLoaded.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.OnMainStoryVoiceLoaded));
                if (!IsStopped) {
                    NextStep = 1;
                }

                // Yields, so the caller resumes this enumerator later. The holder must have been
                // called by then for the check below to see the sprite.
                return true;
            case 1:
                break;
            case 2:
                return false;
            default:
                return false;
            }
            // A sprite recorded by the first attempt ends the run here, because the handler has
            // already passed it on to OnLoaded.
            if (Context.LoadedSprite == null) {
                LookupKey = "PopupTermsOfService";
                // Same ParsedId, but different fixed fields from the first key.
                AssetKey = AssetHandle.PackHeader(23u, 4294967240u, ParsedId, 5u, 5u);
                // The raw callback is passed straight through, so OnLoaded receives whatever
                // LoadSprite delivers for the fallback, without the holder's null filter.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    NextStep = 2;
                }

                // The next call lands on case 2 and returns false, so the fallback's result is
                // never checked.
                return true;
            }

            // Success path: marks the run as finished so that later calls return false.
            NextStep = -1;
            return false;
        }
        /// <summary>
        /// Same two-attempt sequence as MoveNextMainStoryVoice, with its own prefix, key fields and
        /// fallback name.
        /// </summary>
        public bool MoveNextOriginalJson() {
            int step = NextStep;
            NextStep = -1;
            switch (step) {
            case 0:
                Context = new LoadCallbackHolder();
                Context.Callback = OnLoaded;
                AssetKey = 1uL;
                ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("personal_bonus_value") + 0));
                AssetKey = AssetHandle.PackHeader(30u, 4294967270u, ParsedId, 3u, 5u);
                LookupKey = "originalJson" + BaseName;
                Context.LoadedSprite = null;
                // The holder handlers have identical bodies, so the choice of handler does not
                // change behaviour.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.OnOriginalJsonLoaded));
                if (!IsStopped) {
                    NextStep = 1;
                }

                return true;
            case 1:
                break;
            case 2:
                return false;
            default:
                return false;
            }
            // Reached only from step 1, which means LoadedSprite reflects the first attempt of
            // this run.
            if (Context.LoadedSprite == null) {
                LookupKey = "common_receive";
                AssetKey = AssetHandle.PackHeader(52u, 120u, ParsedId, 7u, 7u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    NextStep = 7;
                }

                return true;
            }

            NextStep = -1;
            return false;
        }
        /// <summary>
        /// Same sequence as the others, but both keys are built with PackKey instead of PackHeader.
        /// </summary>
        public bool MoveNextMissionInfo() {
            int step = NextStep;
            NextStep = -1;
            switch (step) {
            case 0:
                Context = new LoadCallbackHolder();
                Context.Callback = OnLoaded;
                AssetKey = 1uL;
                ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("not applicable") + 1));
                AssetKey = AssetHandle.PackKey(23u, 112u, ParsedId, 8u, 2u);
                LookupKey = "missionInfo" + BaseName;
                Context.LoadedSprite = null;
                // The first result goes through the holder, and the fallback below uses the raw
                // OnLoaded.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.OnMissionInfoLoaded));
                if (!IsStopped) {
                    NextStep = 1;
                }

                return true;
            case 1:
                break;
            case 2:
                return false;
            default:
                return false;
            }
            if (Context.LoadedSprite == null) {
                LookupKey = "skinship/process";
                AssetKey = AssetHandle.PackKey(120u, 4294967276u, ParsedId, 8u, 3u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    NextStep = 2;
                }

                return true;
            }

            NextStep = -1;
            return false;
        }
        /// <summary>
        /// Always throws NotSupportedException. The enumerator supports only forward stepping and
        /// stopping, and the same holds for the other Reject methods.
        /// </summary>
        public void RejectCopy() {
            throw new NotSupportedException();
        }
        public void RejectMerge() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Leaves every field at its default. NextStep is 0, so the first MoveNext starts a run,
        /// and BaseName and OnLoaded must be assigned before that.
        /// </summary>
        [DebuggerHidden]
        public AssetLoadEnumerator6() {
        }
        /// <summary>
        /// Setting -1 here means clearing the flag does not restart the sequence. A run that was
        /// already started ends on the next MoveNext.
        /// </summary>
        public void ClearStopFlag() {
            IsStopped = false;
            NextStep = -1;
        }
        public void RejectSeek() {
            throw new NotSupportedException();
        }
        public void RejectRewind() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Stops without touching the coroutine that is already running, so its handler may still
        /// write to the holder and call OnLoaded.
        /// </summary>
        public void StopLoad() {
            IsStopped = true;
            NextStep = -1;
        }
        /// <summary>
        /// Same effect as StopLoad.
        /// </summary>
        public void AbortLoad() {
            IsStopped = true;
            NextStep = -1;
        }
        /// <summary>
        /// Uses OnOriginalJsonLoaded for the first attempt, which behaves the same as the other
        /// handlers.
        /// </summary>
        public bool MoveNextChapter() {
            int step = NextStep;
            NextStep = -1;
            switch (step) {
            case 0:
                Context = new LoadCallbackHolder();
                Context.Callback = OnLoaded;
                AssetKey = 1uL;
                ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("userID") + 0));
                AssetKey = AssetHandle.PackKey(107u, 4294967221u, ParsedId, 3u, 1u);
                LookupKey = "chapterID" + BaseName;
                Context.LoadedSprite = null;
                // The holder records this result for the check in step 1.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.OnOriginalJsonLoaded));
                if (!IsStopped) {
                    NextStep = 1;
                }

                return true;
            case 1:
                break;
            case 2:
                return false;
            default:
                return false;
            }
            if (Context.LoadedSprite == null) {
                LookupKey = "File not Exists[";
                AssetKey = AssetHandle.PackHeader(76u, 65u, ParsedId, 5u, 8u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    NextStep = 2;
                }

                return true;
            }

            NextStep = -1;
            return false;
        }
        public void RejectUnlock() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Follows the IEnumerator convention for enumerators that cannot be rewound.
        /// </summary>
        [DebuggerHidden]
        public void Reset() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Same effect as StopLoad. Any of the three stop methods ends the sequence.
        /// </summary>
        public void CancelLoad() {
            IsStopped = true;
            NextStep = -1;
        }
        /// <summary>
        /// Like ClearStopFlag: the flag is cleared but NextStep stays at -1, so nothing resumes.
        /// </summary>
        public void ResumeLoad() {
            IsStopped = false;
            NextStep = -1;
        }
        public void RejectRestart() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Same two-attempt pattern with its own prefix and keys, built with PackKey.
        /// </summary>
        public bool MoveNextCount() {
            int step = NextStep;
            NextStep = -1;
            switch (step) {
            case 0:
                Context = new LoadCallbackHolder();
                Context.Callback = OnLoaded;
                AssetKey = 0uL;
                ParsedId = uint.Parse(BaseName.Substring(BaseName.LastIndexOf("totalPower") + 0));
                AssetKey = AssetHandle.PackKey(21u, 4294967233u, ParsedId, 3u, 4u);
                LookupKey = "count" + BaseName;
                Context.LoadedSprite = null;
                // OnCountLoaded both records the sprite and forwards it if it is non-null.
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.OnCountLoaded));
                if (!IsStopped) {
                    NextStep = 1;
                }

                return true;
            case 1:
                break;
            case 2:
                return false;
            default:
                return false;
            }
            if (Context.LoadedSprite == null) {
                LookupKey = "quest_start";
                // The fallback reuses the same ParsedId with different fixed fields.
                AssetKey = AssetHandle.PackKey(4294967185u, 70u, ParsedId, 2u, 1u);
                CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(LookupKey, AssetKey, Context.Callback));
                if (!IsStopped) {
                    NextStep = 3;
                }

                return true;
            }

            NextStep = -1;
            return false;
        }
        /// <summary>
        /// Same effect as ResumeLoad.
        /// </summary>
        public void ReactivateLoad() {
            IsStopped = false;
            NextStep = -1;
        }
        /// <summary>
        /// Same effect as ResumeLoad. A new run requires NextStep to be 0 again, and none of these
        /// methods sets it to 0.
        /// </summary>
        public void RearmLoad() {
            IsStopped = false;
            NextStep = -1;
        }
        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void RejectShift() {
            throw new NotSupportedException();
        }

        private sealed partial class LoadCallbackHolder {
            /// <summary>
            /// Copied from OnLoaded at step 0. If it is null, a non-null sprite makes any handler
            /// throw NullReferenceException.
            /// </summary>
            internal Action<ulong, AssetHandle, Sprite> Callback;
            /// <summary>
            /// The last result that a handler received, null included. The enumerator reads it to
            /// decide whether to fall back.
            /// </summary>
            internal Sprite LoadedSprite;
            /// <summary>
            /// Forwards only non-null sprites, then records the result. Because forwarding comes
            /// first, an exception in Callback leaves LoadedSprite at its previous value.
            /// </summary>
            internal void SpriteLoadHandler01(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler02(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler03(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler04(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler05(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler06(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler07(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler08(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler09(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler10(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler11(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler12(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler13(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler14(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler15(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler16(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler17(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler18(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler19(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// The first-attempt handler for MoveNextMissionInfo. Each call overwrites the recorded
            /// result.
            /// </summary>
            internal void OnMissionInfoLoaded(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// The first-attempt handler for MoveNextMainStoryVoice. A null sprite is recorded
            /// here, which leads to the fallback.
            /// </summary>
            internal void OnMainStoryVoiceLoaded(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler22(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler23(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// Leaves both fields null. The enumerator assigns Callback right after construction.
            /// </summary>
            public LoadCallbackHolder() {
            }
            internal void SpriteLoadHandler24(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler25(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler26(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler27(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler28(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler29(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// Shared by MoveNextOriginalJson and MoveNextChapter. Both create their own holder, so
            /// the two do not share state.
            /// </summary>
            internal void OnOriginalJsonLoaded(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler30(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void SpriteLoadHandler31(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// The first-attempt handler for MoveNextCount. It has the same forward-then-record
            /// order as the other handlers.
            /// </summary>
            internal void OnCountLoaded(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// Identical to the other handlers. An extra load path can use any of them without
            /// changing behaviour.
            /// </summary>
            internal void SpriteLoadHandler32(ulong key, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
