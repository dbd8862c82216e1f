/*
 * A hand-written coroutine loads the mini card-stand sprite for LevelIndex and, if no sprite
 * arrived, retries with level 1. The first MoveNext wraps OnLoaded in a LoadCallbackContext,
 * starts LoadSprite through CoroutineRunner and yields that coroutine. The next MoveNext reads the
 * sprite the wrapper recorded to decide on the fallback. State and IsDisposing are shared with
 * Dispose, which ends the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class CallbackContainer : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong CurrentKey;

        internal uint LevelIndex;

        internal string AssetPath;

        internal Action<ulong, AssetHandle, Sprite> OnLoaded;

        internal object CurrentResult;

        internal bool IsDisposing;

        internal int State;

        private LoadCallbackContext callbackState;

        public CallbackContainer()
        {
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator<object>.Current
        {
            get { return CurrentResult; }
        }

        object IEnumerator.Current
        {
            get { return CurrentResult; }
        }

        public void Dispose()
        {
            IsDisposing = true;
            State = -1;
        }

        public bool MoveNext()
        {
            int step = State;
            // State is cleared to -1 up front, so any step that does not set a new state ends the
            // sequence on the following call.
            State = -1;

            if (step == 0)
            {
                callbackState = new LoadCallbackContext();
                callbackState.Owner = this;
                callbackState.Callback = OnLoaded;

                CurrentKey = AssetHandle.PackKey(25u, 6u, LevelIndex, 6u, 3u);
                // The "0000000" format pads to seven digits, so level 42 gives
                // "card_stand/ca_stand_mini_0000042".
                AssetPath = "card_stand/ca_stand_mini_" + LevelIndex.ToString("0000000");
                callbackState.LoadedSprite = null;

                CurrentResult = CoroutineRunner.StartCoroutine(
                    LoadSprite(AssetPath, CurrentKey, new Action<ulong, AssetHandle, Sprite>(callbackState.NotifySpriteLoaded30)));
                // If Dispose ran while the load was starting, State stays -1 and the next MoveNext
                // returns false.
                if (!IsDisposing)
                {
                    State = 1;
                }
                return true;
            }

            // LoadedSprite is null both when the wrapper was never called and when it received a
            // null sprite, and either case triggers the fallback.
            if (step == 1 && callbackState.LoadedSprite == null)
            {
                LevelIndex = 1u;
                CurrentKey = AssetHandle.PackKey(25u, 6u, LevelIndex, 6u, 3u);
                AssetPath = "card_stand/ca_stand_mini_" + LevelIndex.ToString("0000000");

                // The fallback passes the raw callback, bypassing the wrapper's null filter.
                CurrentResult = CoroutineRunner.StartCoroutine(
                    LoadSprite(AssetPath, CurrentKey, callbackState.Callback));
                if (!IsDisposing)
                {
                    State = 2;
                }
                return true;
            }

            return false;
        }

        private sealed partial class LoadCallbackContext
        {
            internal Action<ulong, AssetHandle, Sprite> Callback;
            internal Sprite LoadedSprite;
            internal CallbackContainer Owner;

            internal void NotifySpriteLoaded30(ulong key, AssetHandle handle, Sprite sprite)
            {
                // Null sprites are not forwarded, leaving the caller's callback for the fallback
                // attempt, while LoadedSprite is still recorded for that check.
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
