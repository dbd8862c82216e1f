/*
 * Loads the emotion icon sprites for SpriteLoader through two nested helpers. AssetLoadCoroutine
 * is a one-step iterator: its first MoveNext builds a packed asset id and an "emotion/emt_NN" key
 * from Index, starts SpriteLoader.LoadSprite on CoroutineRunner with the stored Callback, and
 * yields the started coroutine object. CallbackHolder offers thirty-seven identical forwarding
 * methods, each matching the Action<ulong, AssetHandle, Sprite> shape, that relay a loaded sprite
 * to its own Callback and record it in LastSprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class CallbackHolder
        {
            /// <summary>
            /// Relays the id, handle and sprite to Callback, but only for a non-null sprite, so a
            /// load that produced no sprite never reaches the callback. LastSprite is written
            /// either way, so after a null result it holds null, not the previous sprite.
            /// </summary>
            internal void ForwardSpriteLoaded01(ulong id, AssetHandle handle, Sprite sprite)
            {
                // Sprite is a UnityEngine.Object, so this test uses Unity's overloaded equality
                // and also treats a destroyed sprite as null.
                if (sprite != null)
                    Callback(id, handle, sprite);
                // Assigned after the callback runs, so code inside Callback still sees the
                // previous value of LastSprite.
                LastSprite = sprite;
            }

            /// <summary>
            /// Same forwarding as ForwardSpriteLoaded01. Each numbered variant differs only in its
            /// name, so it can be bound as a separate delegate target.
            /// </summary>
            internal void ForwardSpriteLoaded02(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded03(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded04(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded05(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded06(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded07(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded08(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded09(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded10(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded11(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded12(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded13(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded14(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded15(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded16(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded17(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded18(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded19(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded20(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded21(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded22(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded23(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded24(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded25(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded26(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded27(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded28(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded29(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded30(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded31(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded32(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded33(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded34(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded35(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            internal void ForwardSpriteLoaded36(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            /// <summary>
            /// Same guard and LastSprite update as the methods above; none of the variants uses id
            /// or handle except to pass them on.
            /// </summary>
            internal void ForwardSpriteLoaded37(ulong id, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Callback(id, handle, sprite);
                LastSprite = sprite;
            }

            public CallbackHolder()
            {
            }
        }
    }

    private sealed partial class AssetLoadCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Packed asset id, computed from Index on the first MoveNext and passed to LoadSprite
        /// together with AssetKey.
        /// </summary>
        internal ulong AssetId;

        /// <summary>
        /// Icon number, used both in the packed id and, formatted as "00", in the key. For example,
        /// Index 7 gives "emotion/emt_07", Index 12 gives "emotion/emt_12", and 100 or more keeps
        /// all its digits because "00" only sets a minimum width.
        /// </summary>
        internal uint Index;

        internal string AssetKey;

        /// <summary>
        /// Handed unchanged to LoadSprite, which is expected to call it with the id, handle and
        /// sprite when the load completes.
        /// </summary>
        internal Action<ulong, AssetHandle, Sprite> Callback;

        /// <summary>
        /// Whatever CoroutineRunner.StartCoroutine returned. It is exposed as Current and stays
        /// null until the first MoveNext.
        /// </summary>
        internal object Coroutine;

        /// <summary>
        /// Read only in the first step to choose the next State. Dispose sets it to true.
        /// </summary>
        internal bool IsAsync;

        /// <summary>
        /// 0 means not yet started, 1 means yielded once in the non-async path, and -1 means
        /// running or finished.
        /// </summary>
        internal int State;

        [DebuggerHidden]
        public void Reset()
        {
            // The iterator cannot be rewound, so running the load again needs a new instance.
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            uint num = (uint)State;
            // State is cleared before any work. If the setup below throws, the enumerator is left
            // finished and will not repeat the load on the next call.
            State = -1;
            switch (num)
            {
                case 0u:
                    AssetId = 0uL;
                    // Only the third argument changes between icons; the other packed fields are
                    // the same constants for every emotion icon.
                    AssetId = AssetHandle.PackKey(36u, 0u, Index, 6u, 3u);
                    AssetKey = "emotion/emt_" + Index.ToString("00");
                    // LoadSprite runs as its own coroutine on CoroutineRunner instead of being
                    // stepped inline here. Its result reaches Callback directly, not this
                    // enumerator.
                    Coroutine = CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetId, Callback));
                    // In the non-async path State becomes 1 and the next call goes through the
                    // case-1 branch. In the async path State stays -1. In both cases the second
                    // MoveNext returns false.
                    if (!IsAsync)
                    {
                        State = 1;
                    }
                    // Yields once, with Current set to the started coroutine object.
                    return true;
                case 1u:
                    // Marks the iterator finished so that any further call also returns false.
                    State = -1;
                    break;
            }
            // Reached for states 1 and -1 and for any unexpected value, since every value other
            // than 0 ends the sequence.
            return false;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                // Both Current getters return the same Coroutine field, so generic and non-generic
                // callers see the same object.
                return Coroutine;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                // Not affected by Dispose, so after disposal this still returns the last started
                // coroutine.
                return Coroutine;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            // Forces the finished state, so a later MoveNext returns false without starting
            // another load. It does not touch the coroutine already started on CoroutineRunner.
            IsAsync = true;
            State = -1;
        }
    }
}
