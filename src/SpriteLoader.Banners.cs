/*
 * Loads a banner sprite by reducing a source path to its bare file name, parsing the number after
 * its last underscore into an asset key, and starting a load of "banner/<name>" on the shared
 * coroutine runner. The enumerator yields once per started load. If no sprite is recorded in the
 * callback holder when it resumes, it starts a second load of "banner/banner_01" with the same
 * key, passing the caller's callback directly, and finishes on the next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetKey;

        internal uint EntryId;

        internal string Source;

        internal string AssetName;

        internal Action<ulong, AssetHandle, Sprite> OnLoaded;

        internal object CurrentHandle;

        internal bool IsDisposed;

        /// <summary>
        /// 0 starts the first load, 1 checks its result, and 2 or -1 end iteration.
        /// </summary>
        internal int State;

        private CallbackHolder Callbacks;

        public bool MoveNext()
        {
            uint currentState = (uint)State;
            // State is reset first, so any path that does not set a new state ends the next call.
            State = -1;
            switch (currentState)
            {
                case 0:
                    Callbacks = new CallbackHolder();
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 0ul;
                    // This strips any directory, so "ui/banner_12.png" becomes "banner_12.png".
                    if (Source.IndexOf("/") != -1)
                    {
                        Source = Source.Substring(Source.LastIndexOf("/") + 1, Source.Length - Source.LastIndexOf("/") - 1);
                    }
                    // This drops the extension after the last dot, so "banner_12.png" becomes
                    // "banner_12".
                    if (Source.IndexOf(".") != -1)
                    {
                        Source = Source.Substring(0, Source.LastIndexOf("."));
                    }
                    // With no underscore, the whole name is parsed, and any non-numeric text makes
                    // uint.Parse throw.
                    EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("_") + 1));
                    AssetKey = AssetHandle.PackKey(34, 17, EntryId, 6, 3);
                    AssetName = "banner/" + Source;
                    Callbacks.LastSprite = null;
                    CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.ForwardSpriteLoaded22));
                    // A disposed enumerator keeps State at -1, so the following MoveNext returns
                    // false.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // If the first load left no sprite in the holder, the default banner is used;
                    // otherwise iteration ends.
                    if (Callbacks.LastSprite == null)
                    {
                        AssetName = "banner/banner_01";
                        EntryId = uint.Parse(Source.Substring(Source.LastIndexOf("_") + 1));
                        AssetKey = AssetHandle.PackKey(34, 17, EntryId, 6, 3);
                        CurrentHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetName, AssetKey, Callbacks.Callback));
                        if (!IsDisposed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    break;
            }
            State = -1;
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        private sealed partial class CallbackHolder
        {
            internal Action<ulong, AssetHandle, Sprite> Callback;
            internal Sprite LastSprite;
            internal SpriteLoadEnumerator4 Owner;
        }
    }
}
