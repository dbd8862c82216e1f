/*
 * Loads a gacha sprite as a hand-built coroutine: it parses the path's numeric suffix, packs it
 * into an asset key and runs SpriteLoader.LoadSprite on the shared coroutine runner. A
 * CallbackCapture sits between the loader and the caller's callback, passing on only non-null
 * sprites and recording each result. If nothing loaded, the next step retries with a fixed
 * background path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class CallbackCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        [DebuggerHidden]
        public CallbackCoroutine()
        {
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        public bool MoveNext()
        {
            int step = State;
            // Setting the state to -1 first means any step that sets no new state ends the
            // enumeration on the next call.
            State = -1;
            switch (step)
            {
                case 0:
                    PrefetchStateRef = new CallbackCapture();
                    PrefetchStateRef.onLoaded = OnLoaded;
                    KeyHash = 0ul;
                    SuffixNumber = 0u;
                    // This parses the text after the last underscore, so "card_12" gives 12. With
                    // no underscore the whole path is parsed, and any non-digit makes uint.Parse
                    // throw.
                    SuffixNumber = uint.Parse(SpritePath.Substring(SpritePath.LastIndexOf("_") + 1));
                    KeyHash = AssetHandle.PackKey(29u, 10u, SuffixNumber, 6u, 3u);
                    BasePath = "gacha/" + SpritePath;
                    PrefetchStateRef.loadedSprite = null;
                    CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(BasePath, KeyHash, new Action<ulong, AssetHandle, Sprite>(PrefetchStateRef.RelayLoadedSprite11)));
                    // When a stop is requested the state stays -1, so the next MoveNext returns
                    // false.
                    if (!StopRequested)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // Null means the first load gave no sprite, because the relay stores whatever
                    // it received.
                    if (PrefetchStateRef.loadedSprite == null)
                    {
                        BasePath = "gacha/gch_bg_1";
                        KeyHash = AssetHandle.PackKey(29u, 10u, SuffixNumber, 6u, 3u);
                        // The caller's callback is passed directly, bypassing the relay, so this
                        // load does not update loadedSprite.
                        CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(BasePath, KeyHash, PrefetchStateRef.onLoaded));
                        if (!StopRequested)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    State = -1;
                    return false;
                case 2:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            // A new instance is needed to run the load again.
            throw new NotSupportedException();
        }

        private sealed partial class CallbackCapture
        {
            internal Action<ulong, AssetHandle, Sprite> onLoaded;
            internal Sprite loadedSprite;

            /// <summary>
            /// Stores every result, including null, but calls onLoaded only for a real sprite.
            /// </summary>
            internal void RelayLoadedSprite11(ulong key, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }
        }
    }
}
